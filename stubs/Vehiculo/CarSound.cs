// Stand-in for the vehicle physics package (Edy's Vehicle Physics): CarSound, with the project's
// ActivarListadoAudioSources addition that switches the car's audio sources.
using UnityEngine;

public class CarSound : MonoBehaviour
{
	public int currentGear = 0;

	/// <summary>
	/// Enables (true) or disables (false) every AudioSource on this object.
	/// </summary>
	public void ActivarListadoAudioSources(bool activar)
	{
		foreach (AudioSource fuente in GetComponents<AudioSource>())
		{
			fuente.enabled = activar;
		}
	}
}
