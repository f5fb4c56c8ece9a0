// Stand-in for the NGUI UI package (NGUI 3.x): UIWidget, the base of every widget. Nothing is drawn;
// the widget only keeps its size, depth and alpha.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
	public int depth = 0;
	public float alpha = 1f;

	/// <summary>
	/// NGUI sizes the widget to its texture's pixels. There are no textures here, so the size stays as set.
	/// </summary>
	public void MakePixelPerfect()
	{
	}
}
