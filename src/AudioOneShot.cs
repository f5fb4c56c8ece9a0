using UnityEngine;

/* Script que sera agregado en el Manager de Audio para poder hacer los PlayOneShoot, dado que desde los Prefabs de origen de sonido no se puede hacer.
 */
public class AudioOneShot : MonoBehaviour {
	/// <summary>
	/// A single static source is shared by all callers, so a new shot stops the previous one.
	/// </summary>
	private static AudioSource audioSourceOneShot;
	
	void Awake () {
		audioSourceOneShot = gameObject.AddComponent("AudioSource") as AudioSource;
		audioSourceOneShot.loop = false;
		audioSourceOneShot.playOnAwake = false;
	}
	//reproduce el sonido
	public static void PlayOneShot(ControladorAudio.NOMBRES_CLIPS_AUDIO nombreClip) {
		// Throws if no AudioOneShot instance has run Awake.
		if(audioSourceOneShot.isPlaying) {
			audioSourceOneShot.Stop();
		}
		audioSourceOneShot.clip = ControladorAudio.ObtenerAudioClip(nombreClip);
		audioSourceOneShot.Play();
	}
	//obtiene la duracion del clip en segundos
	public static float DuracionClipActual() {
        // Returns the last clip played, even if it has already finished.
        return audioSourceOneShot.clip.length;
	}
}
