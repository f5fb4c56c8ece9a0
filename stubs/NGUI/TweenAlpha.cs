// Stand-in for the NGUI UI package (NGUI 3.x): TweenAlpha (with the UITweener members it uses).
// It moves the alpha of the UIWidgets on its object from `from` to `to` (forward) or back (reverse)
// over `duration` seconds, and disables itself when it gets there, as NGUI does.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;

	private float factor = 0f;
	private float sentido = 1f;

	public void PlayForward()
	{
		sentido = 1f;
		enabled = true;
	}

	public void PlayReverse()
	{
		sentido = -1f;
		enabled = true;
	}

	void Update()
	{
		factor += sentido * Time.deltaTime / duration;
		if (factor > 1f) factor = 1f;
		if (factor < 0f) factor = 0f;

		foreach (UIWidget widget in GetComponents<UIWidget>())
		{
			widget.alpha = from + (to - from) * factor;
		}

		if ((sentido > 0f && factor == 1f) || (sentido < 0f && factor == 0f))
		{
			enabled = false;
		}
	}
}
