// Stand-in for the NGUI UI package (NGUI 3.x): UIAtlas, the sprite atlas component of an atlas prefab.
// It holds no texture here; sprites only name their sprite.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
