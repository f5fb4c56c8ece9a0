/*
 * Shows the player's gold and animates a count-up when a saved patient pays out. It registers for
 * notifications that are handled by the methods with the same names. OnDarPuntaje adds the reward
 * to the saved total at once, and Update then raises the shown number toward it over about three
 * seconds while a coin sound and an animator play. Pause notifications freeze and resume that
 * count, and patient-loss notifications play a second sound after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puntaje : MonoBehaviour {
	private Text textoPuntaje;
	private ManagerEnfermos managerEnfermos;
	private bool animando;
	private float tiempoAcumulado;
	private decimal dinero;
	private decimal dineroFinal;
	private decimal dineroAlQueDebeLlegarAnimacion;
	private Animator animacionImage;
	private AudioSource audioSource;
	private readonly float tiempoDuracionEfecto = 3.0f;
	private bool estabaSonandoAntesPausa;
	private AudioSource audiosourcePerdio;
	private ManagerAmbulancia managerAmbulancia;

	void Start() {
		Singleton<ManagerNotificaciones>.Instance.AddListener (this, NombresNotificaciones.OnDarPuntaje);
		Singleton<ManagerNotificaciones>.Instance.AddListener (this, NombresNotificaciones.OnPausaOn);
		Singleton<ManagerNotificaciones>.Instance.AddListener (this, NombresNotificaciones.OnPausaOff);
		Singleton<ManagerNotificaciones>.Instance.AddListener (this, NombresNotificaciones.OnSeTerminoVidaPaciente);
		Singleton<ManagerNotificaciones>.Instance.AddListener (this, NombresNotificaciones.OnReiniciandoAmbulancia);

		managerEnfermos = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MANAGER_JUEGO_Y_ESCENA).GetComponent<ManagerEnfermos>();

		Singleton<ScoreManager>.Instance.score.setUp();
		textoPuntaje = GetComponentInChildren<Text> ();
		// animacionImage is still null at this point, so ActivarAnimacion skips the animator; the
		// later ActivarAnimacion(false) call stops it once it has been fetched.
		ActualizarPuntaje ();

		animando = false;
		tiempoAcumulado = 0.0f;
		dinero = 0;
		dineroFinal = 0;
		dineroAlQueDebeLlegarAnimacion = 0;
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		audioSource.loop = false;
		audioSource.playOnAwake = false;
		audioSource.clip = ControladorAudio.ObtenerAudioClip(ControladorAudio.NOMBRES_CLIPS_AUDIO.SONIDO_MONEDAS);

		animacionImage = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.IMAGEN_ANIMACION_PUNTAJE).GetComponent<Animator>();
		ActivarAnimacion(false);

		// A second source lets the loss sound play without replacing the coin clip on the first
		// one.
		audiosourcePerdio = gameObject.AddComponent("AudioSource") as AudioSource;
		audiosourcePerdio.playOnAwake = false;
		audiosourcePerdio.loop = false;
		audiosourcePerdio.clip = ControladorAudio.ObtenerAudioClip(ControladorAudio.NOMBRES_CLIPS_AUDIO.MONEDAS_PERDIO);
		managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();
	}

	private void ActivarAnimacion(bool activar) {
		if (animacionImage != null) {
			// Disabling the Animator is what stops the animation; StopPlayback only leaves playback mode.
			animacionImage.enabled = activar;
			if (activar) {
				animacionImage.Play(0);
			} else {
				animacionImage.StopPlayback();
			}
		}
	}

	void Update() {
		if (animando) {
			tiempoAcumulado += Time.deltaTime;
			// Each frame adds deltaTime/3 of the reward, so the count lasts about three seconds at
			// any frame rate. For example, a reward of 50 starting from 200 rises about 16.7 per
			// second and stops at 250.
			dinero += (decimal)(Time.deltaTime / tiempoDuracionEfecto) * dineroAlQueDebeLlegarAnimacion;
			textoPuntaje.text = Mathf.RoundToInt ((float)dinero).ToString ();
			// Any overshoot is set back to the stored total, and ActualizarPuntaje then shows the
			// exact saved value and stops the animator.
			if (dinero >= dineroFinal) {
				dinero = dineroFinal;
				animando = false;
				ActualizarPuntaje ();
			}
		}
	}

	private void OnDarPuntaje(Component sender) {
		animando = true;
		dinero = Singleton<ScoreManager>.Instance.score.totalGold;
		// The stored total is raised and saved right away; only the shown number lags behind.
		Singleton<ScoreManager>.Instance.score.totalGold += managerEnfermos.dineroQueDaPacienteSalvado;
		Singleton<ScoreManager>.Instance.score.saveStatus ();
		PlayerPrefs.Save ();
		dineroFinal = Singleton<ScoreManager>.Instance.score.totalGold;
		dineroAlQueDebeLlegarAnimacion = managerEnfermos.dineroQueDaPacienteSalvado;
		audioSource.Play();
		ActivarAnimacion(true);
	}

	private void ActualizarPuntaje() {
		textoPuntaje.text = Singleton<ScoreManager>.Instance.score.totalGold.ToString();
		ActivarAnimacion(false);
	}

	#region PAUSA
	private void OnPausaOn(Component sender) {
		animando = false;
		animacionImage.enabled = false;
		// Remembered so that unpausing resumes the coin sound only if it was playing.
		estabaSonandoAntesPausa = audioSource.isPlaying;
		PausarSonido(true);
	}

	private void OnPausaOff(Component sender) {
		// If no count was running, dinero already equals dineroFinal, so the next Update ends the
		// count at once and redraws the stored total.
		animando = true;
		animacionImage.enabled = true;
		PausarSonido(false);
	}

	private void PausarSonido(bool pausa) {
		if (estabaSonandoAntesPausa) {
			if (!pausa) {
				audioSource.Play();
			} else {
				audioSource.Pause();
			}
		}
	}
	#endregion

	#region DAR AUDI DE PIERDE PUNTOS
	private void OnSeTerminoVidaPaciente(Component sender) {
		Invoke("PlayPerdioDelayed", 0.6f);
	}

	private void OnReiniciandoAmbulancia(Component sender) {
		// On a restart the loss sound plays only while a patient is on board.
		if (managerAmbulancia.LlevaPaciente) {
			Invoke("PlayPerdioDelayed", 0.6f);
		}
	}

	private void PlayPerdioDelayed() {
		audiosourcePerdio.Play();
	}
	#endregion
}
