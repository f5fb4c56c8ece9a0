/*
 * Charges purchases against the saved gold and animates the shown number down to the new total.
 * Assigning Dinero_A_Descontar stores the charge as a non-positive amount and immediately runs
 * OnDarPuntaje. OnDarPuntaje saves the reduced total and starts the count, which Update runs over
 * about three seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuntajeBuyCar : MonoBehaviour {
	private Text textoPuntaje;
	private bool animando;
	private float tiempoAcumulado;
	private decimal dinero;
	private decimal dineroFinal;
	private decimal dineroAlQueDebeLlegarAnimacion;
	private Animator animacionImage;
	private AudioSource audioSource;
	private readonly float tiempoDuracionEfecto = 3.0f;
	private int dinero_a_descontar;
	public int Dinero_A_Descontar{get{ return dinero_a_descontar;}set{
			// A price given as 300 or -300 is stored as -300, so the setter always subtracts.
			if(value >0){dinero_a_descontar = -value;}
			else{ dinero_a_descontar = value;}
			OnDarPuntaje();
		}}

	void Start() {
		Singleton<ScoreManager>.Instance.score.setUp();
		textoPuntaje = GetComponentInChildren<Text> ();
		ActualizarPuntaje ();

		animando = false;
		tiempoAcumulado = 0.0f;
		dinero = 0;
		dineroFinal = 0;
		dineroAlQueDebeLlegarAnimacion = 0;
		audioSource = GetComponent<AudioSource> ();

		animacionImage = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.IMAGEN_ANIMACION_PUNTAJE).GetComponent<Animator>();
		ActivarAnimacion(false);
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
			dinero += (decimal)(Time.deltaTime / tiempoDuracionEfecto) * dineroAlQueDebeLlegarAnimacion;
			textoPuntaje.text = Mathf.RoundToInt ((float)dinero).ToString ();
			// The count falls, so it ends at or below the target. From 1000 with a charge of 300,
			// it drops 100 per second and stops at 700.
			if (dinero <= dineroFinal) {
				dinero = dineroFinal;
				animando = false;
				ActualizarPuntaje ();
			}
		}
	}

	private void OnDarPuntaje() {
		animando = true;
		dinero = Singleton<ScoreManager>.Instance.score.totalGold;
		Singleton<ScoreManager>.Instance.score.totalGold += Dinero_A_Descontar;
		Singleton<ScoreManager>.Instance.score.saveStatus ();
		PlayerPrefs.Save ();
		dineroFinal = Singleton<ScoreManager>.Instance.score.totalGold;
		dineroAlQueDebeLlegarAnimacion = Dinero_A_Descontar;
		audioSource.Play();
		ActivarAnimacion(true);
	}

	private void ActualizarPuntaje() {
		textoPuntaje.text = Singleton<ScoreManager>.Instance.score.totalGold.ToString();
		ActivarAnimacion(false);
	}

	public bool DisponeDeDineroSuficiente(int valor) {
		// The sign is dropped so either form of a price works: with 500 gold, both 600 and -600
		// give false.
		if (valor < 0) {
			valor = -valor;
		}
		
		return Singleton<ScoreManager>.Instance.score.totalGold - valor >= 0;
	}
}
