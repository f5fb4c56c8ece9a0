// Stand-in for the NGUI UI package (NGUI 3.x): UIAnchor (legacy anchor). It keeps its settings only;
// nothing is laid out here.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public bool runOnlyOnce = true;
	public GameObject container;
	public Vector2 relativeOffset = Vector2.zero;
}
