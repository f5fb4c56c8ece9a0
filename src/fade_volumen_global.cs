/*
 * Ramps AudioListener.volume linearly over a given duration and disables itself when done.
 */
using UnityEngine;

public class fade_volumen_global : MonoBehaviour {
	private float volOriginal;
	private float duracionFade;

	public enum TIPO_FADE {
		NADA,
		FADE_IN,
		FADE_OUT
	}
	private TIPO_FADE tipoFade;

	void Start () {
		this.enabled = false;
	}
	
	void Update () {
		switch(tipoFade) {
			case TIPO_FADE.FADE_IN:
				AudioListener.volume += Time.deltaTime/duracionFade;
				// The ramp stops 0.1 short of the captured volume and jumps to it. With 1.0 over
				// 0.4 s, it rises 2.5 per second and ends after about 0.36 s.
				if(AudioListener.volume >= volOriginal - 0.1f) {
					AudioListener.volume = volOriginal;
					tipoFade = TIPO_FADE.NADA;
					this.enabled = false;
				}
				break;
			case TIPO_FADE.FADE_OUT:
				AudioListener.volume -= Time.deltaTime/duracionFade;
				if(AudioListener.volume <= 0.1f) {
					// The silence at the end comes from pausing the listener; the volume is
					// already restored for the next fade in.
					AudioListener.volume = volOriginal;
					AudioListener.pause = true;
					tipoFade = TIPO_FADE.NADA;
					this.enabled = false;
				}
				break;
		}
	}

	public void PlayFadeGlobalVolume(float duracion, TIPO_FADE tipo) {
		this.enabled = true;
		tipoFade = tipo;
		volOriginal = AudioListener.volume;
		duracionFade = duracion;
		if(tipo == TIPO_FADE.FADE_IN) {
			AudioListener.volume = 0;
			AudioListener.pause = false;
		}
	}
}
