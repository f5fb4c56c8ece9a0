/*
 * Keeps the global listener volume across sessions and plays music with fades by passing a
 * duration and direction to fade_volumen_global. Awake restores the saved volume and
 * GuardarVolumen stores the current one. CambiarAudioClip swaps the track in three steps: a fade
 * out, a timed clip change, then a fade in.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	private fade_volumen_global fade;
	private AudioSource audioSource;
	private AudioClip clip;
	private bool debeHacerPlayDespDeFade;
	private string claveVolumen = "VOLUMEN";

	void Awake () {
		fade = GetComponent<fade_volumen_global>();
		if(PlayerPrefs.HasKey(claveVolumen)) {
			AudioListener.volume = PlayerPrefs.GetFloat(claveVolumen);
		}
		else {
			AudioListener.volume = 1.0f;
		}
	}

	public void PlayMusicaConFadeInGlobal(float duracion, bool playDesdeElPrincipio) {
		fade = GetComponent<fade_volumen_global>();
		if(playDesdeElPrincipio) {
			GetComponent<AudioSource>().Play();
		}
		GetComponent<fade_volumen_global>().PlayFadeGlobalVolume(duracion, fade_volumen_global.TIPO_FADE.FADE_IN);
	}

	public void PlayMusicaConFadeOutGlobal(float duracion, bool playDesdeElPrincipio) {
		fade = GetComponent<fade_volumen_global>();
		if(playDesdeElPrincipio) {
			GetComponent<AudioSource>().Play();
		}
		GetComponent<fade_volumen_global>().PlayFadeGlobalVolume(duracion, fade_volumen_global.TIPO_FADE.FADE_OUT);
	}

	void Update () {
		// Turning the fade back on after it ends is harmless, because fade_volumen_global sets its
		// mode to NADA before disabling itself, and its Update then does nothing.
		if(!fade.enabled) { //esto es para que siempre se pueda ejecutar el efecto de fade, sin importar
			//el numero de veces que se llamen las funciones PlayMusicaConFade, que son llamdas que se hacen desde
			//diferentes lugares 
			fade.enabled = true;	
		}
	}

	public void CambiarVolumenGlobal(float volumenNuevo) {
		AudioListener.volume = volumenNuevo;
	}

	public void GuardarVolumen() {
		PlayerPrefs.SetFloat(claveVolumen, AudioListener.volume);
		PlayerPrefs.Save();
	}

	public void CambiarAudioClip(AudioClip nuevoClip, bool debeHacerPlay) {
		debeHacerPlayDespDeFade = debeHacerPlay;
		audioSource = GetComponent<AudioSource>();
		clip = nuevoClip;
		GetComponent<fade_volumen_global>().PlayFadeGlobalVolume(0.6f, fade_volumen_global.TIPO_FADE.FADE_OUT);
		// The 0.6 s delay matches the fade out. From volume 1.0 it drops 1/0.6 per second and
		// reaches 0.1 after about 0.54 s, where the listener is paused and its volume restored.
		// The clip then changes and fades back in over 0.4 s.
		Invoke("HacerCambioClip", 0.6f);
	}

	private void HacerCambioClip() {
		audioSource.Stop();
		audioSource.clip = clip;
		if(debeHacerPlayDespDeFade) {
			audioSource.Play();
		}
		GetComponent<fade_volumen_global>().PlayFadeGlobalVolume(0.4f, fade_volumen_global.TIPO_FADE.FADE_IN);
	}
}
