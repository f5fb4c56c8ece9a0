/*
 * Drives the player ambulance through the patient cycle by reacting to notifications registered in
 * Start. Pausing goes through SePuedeControlar, which saves velocity, gear and inputs and writes
 * them back on resume, while SePuedeControlarSinMovimientoVehiculo toggles the same car components
 * with everything zeroed. Pickup and hospital arrival each save the ambulance pose, switch to the
 * secondary camera aimed at the current patient and freeze the car; OnEnfermoEnAmbulancia and
 * OnDarPuntaje restore pose, camera and control. LlevaPaciente records whether a patient is on
 * board, and a respawn reads it to end a carried patient's trip.
 */
using UnityEngine;

public class ManagerAmbulancia : MonoBehaviour
{
	/// <summary>
	/// Set to 100 while the accelerate button is held and 0 on release; the brake value below is
	/// likewise -100 or 0.
	/// </summary>
	public float ValorAceleracion
	{
		get;
		set;
	}
	
	public float ValorFrenado
	{
		get;
		set;
	}
	/// <summary>
	/// Each turn input is set to -100 while its button is held and 0 on release.
	/// </summary>
	public float InputDer
	{
		get;
		set;
	}
	
	public float InputIzq
	{
		get;
		set;
	}
	
	#region INSPECTOR
	/// <summary>
	/// Given to the secondary camera in Start; its other settings are copied from the main camera.
	/// </summary>
	public float fieldOfViewCamaraSecundaria = 80.0f;
	public float sensibilidadDoblar = 0.5f;
	public float sensibilidadAlAcelerar = 30.0f;
	public float sensibilidadAlFrenar = 20.0f;
	#endregion INSPECTOR
	
	#region ALMACENAMIENTO_INTERNO_PARA_OPTIMIZAR
	/// <summary>
	/// Filled only by SePuedeControlar(false) and written back by SePuedeControlar(true); a resume
	/// with no earlier pause writes Vector3.zero.
	/// </summary>
	private Vector3 velocidadAntesDePausa;
	private CarSound sonidoCar;
	private CarControl controlCar;
	private CarAntiRollBar[] antiroll;
	/// <summary>
	/// Motor input, brake input and gear saved on pause so a resume puts the car back in the same
	/// state.
	/// </summary>
	private float motorInput;
	private float brakeInput;
	private int gear;
	private CarVisuals visualesAuto;
	private CarSettings settingsAuto;
	
	private Camera camaraSecundaria;
	private Camera camaraPrincipal;
	private ManagerEnfermos managerEnfermos;
	
	/// <summary>
	/// Pose the ambulance had before a pickup or hospital scene moved it; put back when that scene
	/// ends.
	/// </summary>
	private Quaternion rotacionAntesDelEnfermo = Quaternion.identity;
	private Vector3 posicionAntesDelEnfermo = Vector3.zero;
	
	private Transform cachedTransform;
	
	private Transform posicionEnfermoIn;
	private Transform posicionEnfermoOut;
	private Transform posicionLlegada;
	private Transform posicionLlegadaHospital;
	
	/// <summary>
	/// Applied in the hospital point's local space when placing the main camera after a respawn: 40
	/// units up and 40 behind.
	/// </summary>
	private readonly Vector3 offsetCamaraDespReset = new Vector3(0f, 40f, -40f);
	
	private ParticleSystem sistemaParticulasMonedas;
	
	private ManagerDestino marcaDestino;
	private bool llevaPaciente = false;
	/// <summary>
	/// Setting true takes effect at once; setting false only clears the flag 0.2 s later through
	/// InvokeNoLlevaPaciente, so reads in that window still see true, and the pending clear still
	/// runs if true is set again meanwhile.
	/// </summary>
	public bool LlevaPaciente
	{
		get	{ return llevaPaciente; }
		
		private set
		{
			if(!value)
				Invoke("InvokeNoLlevaPaciente", 0.2f);
			else
				llevaPaciente = true;
		}
	}
	
	private void InvokeNoLlevaPaciente()
	{
		llevaPaciente = false;
	}
	
	#endregion ALMACENAMIENTO_INTERNO_PARA_OPTIMIZAR
	
	#region CICLO_DE_VIDA_MONOBEHAVIOUR
	/// <summary>
	/// Subscribes to each notification handled below; every handler has the same name as its
	/// notification.
	/// </summary>
	void Start()
	{
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnInit);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnAparecePaciente);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnSeTerminoVidaPaciente);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPorMostrarResumenFinalNivel);
		
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPausaOn);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPausaOff);
		
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnRecogiendoEnfermo);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnEnfermoEnAmbulancia);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnLlegoAlHospital);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnDarPuntaje);
		
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnReiniciandoAmbulancia);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnAmbulanciaBajoAgua);

		// Components are cached before SePuedeControlarSinMovimientoVehiculo(false) freezes the
		// car until OnInit unfreezes it.
		this.cachedTransform = transform;
		
		this.controlCar = GetComponent<CarControl>();
		this.antiroll = GetComponents<CarAntiRollBar>();
		this.visualesAuto = GetComponent<CarVisuals>();
		this.settingsAuto = GetComponent<CarSettings>();
		this.sonidoCar = GetComponent<CarSound>();
		
		SePuedeControlarSinMovimientoVehiculo(false);
		
		// Coin particles stay hidden until OnDarPuntaje shows them.
		sistemaParticulasMonedas = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.SISTEMA_DE_PARTICULAS_MONEDAS_AMBULANCIA).GetComponent<ParticleSystem>();
		sistemaParticulasMonedas.gameObject.SetActive(false);
		
		posicionEnfermoIn = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.POSICION_ENFERMO_IN).GetComponent<Transform>();
		posicionEnfermoOut = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.POSICION_ENFERMO_OUT).GetComponent<Transform>();
		posicionLlegada = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MARCA_DESTINO).GetComponent<Transform>();
		posicionLlegadaHospital = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PUNTO_LLEGADA_HOSPITAL).GetComponent<Transform>();
		
		managerEnfermos = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MANAGER_JUEGO_Y_ESCENA).GetComponent<ManagerEnfermos>();
		
		camaraSecundaria = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_SECUNDARIA).GetComponent<Camera>();
		camaraPrincipal = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_JUEGO).GetComponent<Camera>();
		
		// The secondary camera copies the main camera's mask, clip planes and skybox and draws one
		// depth above it, then stays inactive until a pickup or hospital scene.
		camaraSecundaria.cullingMask = camaraPrincipal.cullingMask;
		camaraSecundaria.farClipPlane = camaraPrincipal.farClipPlane;
		camaraSecundaria.nearClipPlane = camaraPrincipal.nearClipPlane;
		camaraSecundaria.depth = camaraPrincipal.depth + 1;
		camaraSecundaria.GetComponent<Skybox>().material = camaraPrincipal.GetComponent<Skybox>().material;
		camaraSecundaria.fieldOfView = this.fieldOfViewCamaraSecundaria;
		camaraSecundaria.gameObject.SetActive(false);
		
		audio.Stop();
		// The destination mark must carry a ManagerDestino, which each respawn calls.
		marcaDestino = posicionLlegada.GetComponent<ManagerDestino>();
	}

	#endregion CICLO_DE_VIDA_MONOBEHAVIOUR
	#region NOTIFICACIONES

	/// <summary>
	/// Unfreezes the car that Start froze, from rest, and plays the engine start clip.
	/// </summary>
	private void OnInit(Component sender)
	{
		SePuedeControlarSinMovimientoVehiculo(true);
		AudioOneShot.PlayOneShot(ControladorAudio.NOMBRES_CLIPS_AUDIO.ARRANQUE);
	}

	/// <summary>
	/// Full pause and resume, fetching the components again on every call. Pausing copies velocity,
	/// gear and inputs into fields and zeroes them; resuming writes them back, so calls should pair
	/// false then true, e.g. pausing at velocity (0,0,12) resumes at (0,0,12).
	/// </summary>
	public void SePuedeControlar(bool sePuedenControlar)
	{
		this.controlCar = GetComponent<CarControl>();
		this.sonidoCar = GetComponent<CarSound>();
		this.visualesAuto = GetComponent<CarVisuals>();
		this.settingsAuto = GetComponent<CarSettings>();
		this.antiroll = GetComponents<CarAntiRollBar>();
		
		if(!sePuedenControlar)
		{
			//pausa
			
			velocidadAntesDePausa = rigidbody.velocity;
			rigidbody.Sleep();
			
			this.gear = sonidoCar.currentGear;
			sonidoCar.currentGear = 0;
			
			motorInput = controlCar.motorInput;
			brakeInput = controlCar.brakeInput;
			controlCar.motorInput = 0f;
			controlCar.brakeInput = 0f;
			
			sonidoCar.ActivarListadoAudioSources(false);
			sonidoCar.enabled = false;
		}
		else
		{
			//despausa
			rigidbody.WakeUp();
			rigidbody.velocity = velocidadAntesDePausa;
			
			sonidoCar.currentGear = this.gear;
			controlCar.motorInput = motorInput;
			controlCar.brakeInput = brakeInput;
			
			sonidoCar.ActivarListadoAudioSources(true);
			sonidoCar.enabled = true;
		}
		
		// Both branches end by switching visuals, control, settings and every anti-roll bar to the
		// same state.
		visualesAuto.enabled = sePuedenControlar;
		this.controlCar.enabled = sePuedenControlar;
		this.settingsAuto.enabled = sePuedenControlar;
		for(int i = 0 ; i < this.antiroll.Length ; i++)
			this.antiroll[i].enabled = sePuedenControlar;
	}
	
	/// <summary>
	/// Freeze or unfreeze for scripted scenes without keeping motion state: gear and inputs are
	/// zeroed in both branches and velocity is neither saved nor restored, so nothing from an
	/// earlier pause is used.
	/// </summary>
	public void SePuedeControlarSinMovimientoVehiculo(bool sePuedenControlar)
	{
		this.controlCar = GetComponent<CarControl>();
		this.sonidoCar = GetComponent<CarSound>();
		this.visualesAuto = GetComponent<CarVisuals>();
		this.settingsAuto = GetComponent<CarSettings>();
		this.antiroll = GetComponents<CarAntiRollBar>();
		
		if(!sePuedenControlar)
		{
			//pausa
			rigidbody.Sleep();
			
			sonidoCar.currentGear = 0;
			
			controlCar.motorInput = 0f;
			controlCar.brakeInput = 0f;
			
			sonidoCar.ActivarListadoAudioSources(false);
			sonidoCar.enabled = false;
		}
		else
		{
			//despausa
			rigidbody.WakeUp();
			
			sonidoCar.currentGear = 0;
			controlCar.motorInput = 0f;
			controlCar.brakeInput = 0f;
			
			sonidoCar.ActivarListadoAudioSources(true);
			sonidoCar.enabled = true;
		}
		
		visualesAuto.enabled = sePuedenControlar;
		this.controlCar.enabled = sePuedenControlar;
		this.settingsAuto.enabled = sePuedenControlar;
		for(int i = 0 ; i < this.antiroll.Length ; i++)
			this.antiroll[i].enabled = sePuedenControlar;
	}
	
	/// <summary>
	/// A new patient hides the coins left from the last score.
	/// </summary>
	private void OnAparecePaciente(Component sender)
	{
		sistemaParticulasMonedas.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The flag clears after the setter's 0.2 s delay.
	/// </summary>
	private void OnSeTerminoVidaPaciente(Component sender)
	{
		LlevaPaciente = false;
	}
	
	/// <summary>
	/// The end-of-level summary pauses the car the same way OnPausaOn does.
	/// </summary>
	private void OnPorMostrarResumenFinalNivel(Component sender)
	{
		SePuedeControlar(false);
	}
	
	private void OnPausaOn(Component sender)
	{
		SePuedeControlar(false);
	}
	
	private void OnPausaOff(Component sender)
	{
		SePuedeControlar(true);
	}
	
	/// <summary>
	/// Save the pose, show the secondary camera looking at the patient, move the ambulance onto the
	/// patient's spot and the patient to the out point, then send the patient toward the in point.
	/// With no current patient only the cameras switch and the car freezes.
	/// </summary>
	private void OnRecogiendoEnfermo(Component sender)
	{
		posicionAntesDelEnfermo = cachedTransform.position;
		rotacionAntesDelEnfermo = cachedTransform.rotation;
		
		camaraSecundaria.gameObject.SetActive(true);
		camaraPrincipal.gameObject.SetActive(false);
		
		if(managerEnfermos.EnfermoActual != null)
		{
			GameObject enfermoActual = managerEnfermos.EnfermoActual;
			camaraSecundaria.GetComponent<SmoothLookAt>().target = enfermoActual.transform;
			
			cachedTransform.position = enfermoActual.transform.position;
			cachedTransform.rotation = enfermoActual.transform.rotation;
			
			enfermoActual.transform.position = posicionEnfermoOut.position;
			enfermoActual.transform.rotation = posicionEnfermoOut.rotation;
			enfermoActual.GetComponent<Enfermo>().Target = posicionEnfermoIn.position;
			
		}

		SePuedeControlarSinMovimientoVehiculo(false);
	}
	
	/// <summary>
	/// Ends the pickup scene: main camera back, ambulance returned to its saved pose, control
	/// restored, patient marked on board at once.
	/// </summary>
	private void OnEnfermoEnAmbulancia(Component sender)
	{
		camaraSecundaria.gameObject.SetActive(false);
		camaraPrincipal.gameObject.SetActive(true);
		camaraSecundaria.GetComponent<SmoothLookAt>().target = null;
		
		cachedTransform.position = posicionAntesDelEnfermo;
		cachedTransform.rotation = rotacionAntesDelEnfermo;
		
		SePuedeControlarSinMovimientoVehiculo(true);
		LlevaPaciente = true;
		AudioOneShot.PlayOneShot(ControladorAudio.NOMBRES_CLIPS_AUDIO.CERRAR_PUERTA);
	}
	
	/// <summary>
	/// Mirrors the pickup: the ambulance is placed at the destination mark and the patient heads
	/// from the in point to the out point.
	/// </summary>
	private void OnLlegoAlHospital(Component sender)
	{
		posicionAntesDelEnfermo = cachedTransform.position;
		rotacionAntesDelEnfermo = cachedTransform.rotation;
		
		camaraSecundaria.gameObject.SetActive(true);
		camaraPrincipal.gameObject.SetActive(false);
		
		if(managerEnfermos.EnfermoActual != null)
		{
			GameObject enfermoActual = managerEnfermos.EnfermoActual;
			camaraSecundaria.GetComponent<SmoothLookAt>().target = enfermoActual.transform;
			
			cachedTransform.position = posicionLlegada.transform.position;
			cachedTransform.rotation = posicionLlegada.transform.rotation;
			
			enfermoActual.transform.position = posicionEnfermoIn.position;
			enfermoActual.transform.rotation = posicionEnfermoIn.rotation;
			enfermoActual.GetComponent<Enfermo>().Target = posicionEnfermoOut.position;
		}

		SePuedeControlarSinMovimientoVehiculo(false);
		// Clears 0.2 s later, via the setter.
		LlevaPaciente = false;
	}
	
	/// <summary>
	/// Ends the hospital scene like OnEnfermoEnAmbulancia, then plays the coins and schedules the
	/// saved-patient notification.
	/// </summary>
	private void OnDarPuntaje()
	{
		camaraSecundaria.gameObject.SetActive(false);
		camaraPrincipal.gameObject.SetActive(true);
		camaraSecundaria.GetComponent<SmoothLookAt>().target = null;
		
		cachedTransform.position = posicionAntesDelEnfermo;
		cachedTransform.rotation = rotacionAntesDelEnfermo;
		
		SePuedeControlarSinMovimientoVehiculo(true);
		
		sistemaParticulasMonedas.gameObject.SetActive(true);
		sistemaParticulasMonedas.Play();
		
		AudioOneShot.PlayOneShot(ControladorAudio.NOMBRES_CLIPS_AUDIO.CERRAR_PUERTA);
		
		// Waits twice the particle duration: a 1.5 s system posts OnPacienteSalvado after 3 s.
		Invoke("TerminoDeDarPuntaje", sistemaParticulasMonedas.duration * 2f);
	}
	
	private void TerminoDeDarPuntaje()
	{
		Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnPacienteSalvado);
	}
	
	/// <summary>
	/// Respawns at the hospital arrival point, lifted 3 units along its own up axis, with both
	/// velocities cleared, and turns back on the sound and user input that OnAmbulanciaBajoAgua
	/// turns off.
	/// </summary>
	private void OnReiniciandoAmbulancia(Component sender)
	{
		sonidoCar = GetComponent<CarSound>();
		sonidoCar.ActivarListadoAudioSources(true);
		sonidoCar.enabled = true;
		
		cachedTransform.position = posicionLlegadaHospital.position;
		cachedTransform.rotation = posicionLlegadaHospital.rotation;
		cachedTransform.Translate(0.0f,3.0f,0.0f);
		
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		
		controlCar = GetComponent<CarControl>();
		controlCar.motorInput = 0f;
		controlCar.brakeInput = 0f;
		controlCar.readUserInput = true;
		
		camaraPrincipal.transform.position = posicionLlegadaHospital.position;
		camaraPrincipal.transform.rotation = posicionLlegadaHospital.rotation;
		camaraPrincipal.transform.Translate(this.offsetCamaraDespReset);
		
		AudioOneShot.PlayOneShot(ControladorAudio.NOMBRES_CLIPS_AUDIO.ARRANQUE);
		
		// A carried patient is dropped: OnSeTerminoVidaPaciente runs after 0.1 s and its setter
		// clears the flag 0.2 s later, about 0.3 s in all.
		if(LlevaPaciente)
			Invoke("ReinicioAmbulancia", 0.1f);
			
		marcaDestino.OnAmbulanciaReiniciadaEnJuego();
	}

	private void ReinicioAmbulancia()
	{
		OnSeTerminoVidaPaciente(this);
	}

	/// <summary>
	/// Stops reading user input and mutes the car; the other car components stay enabled.
	/// </summary>
	private void OnAmbulanciaBajoAgua(Component sender)
	{
		controlCar = GetComponent<CarControl>();
		controlCar.readUserInput = false;

		sonidoCar = GetComponent<CarSound>();
		sonidoCar.ActivarListadoAudioSources(false);
		sonidoCar.enabled = false;
	}

	#endregion NOTIFICACIONES
}
