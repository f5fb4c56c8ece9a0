// Stand-in for the NGUI UI package (NGUI 3.x): UIStretch (legacy stretch). It keeps its settings only;
// the widget's size is not changed here.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
	public enum Style
	{
		None,
		BasedOnHeight,
	}

	public GameObject container;
	public Vector2 relativeSize = Vector2.one;
	public Style style = Style.None;
}
