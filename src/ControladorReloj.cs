/*
 * Runs the patient countdown shown as a radial clock fill. It registers for patient, pause and
 * ambulance notifications, and its handlers below share those names. OnAparecePaciente starts a
 * full dial, and Update advances it only while counting and not paused. Each start or resume plays
 * the chosen fade forward, and each pause or stop plays it in reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControladorReloj : MonoBehaviour {

	private FadeAlphaTweenUI fade;

	private Image spriteTickReloj;
	
	private bool controlandoTiempo;
	
	private float timer;
	
	private bool juegoEnPausa;
	
	ManagerAmbulancia managerAmbulancia;
	
	/// <summary>
	/// No value is assigned here, yet Update divides by it.
	/// </summary>
	public float TiempoVida { get; set; }
	
	private int nroDeGrupoFade = 1;
	
	void Start()
	{
		Singleton<ManagerNotificaciones>.Instance.AddListener( this, NombresNotificaciones.OnAparecePaciente);
		Singleton<ManagerNotificaciones>.Instance.AddListener( this, NombresNotificaciones.OnSeTerminoVidaPaciente);
		Singleton<ManagerNotificaciones>.Instance.AddListener( this, NombresNotificaciones.OnPausaOn);
		Singleton<ManagerNotificaciones>.Instance.AddListener( this, NombresNotificaciones.OnPausaOff);
		Singleton<ManagerNotificaciones>.Instance.AddListener( this, NombresNotificaciones.OnRecogiendoEnfermo);
		Singleton<ManagerNotificaciones>.Instance.AddListener( this, NombresNotificaciones.OnEnfermoEnAmbulancia);
		Singleton<ManagerNotificaciones>.Instance.AddListener( this, NombresNotificaciones.OnLlegoAlHospital);
		Singleton<ManagerNotificaciones>.Instance.AddListener( this, NombresNotificaciones.OnReiniciandoAmbulancia);
		
		managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR ).GetComponent<ManagerAmbulancia>();
		
		// Uses the fade in group 1, the last one if several match; with no match the first fade is
		// taken, so at least one must exist.
		FadeAlphaTweenUI[] totalFades = GetComponents<FadeAlphaTweenUI>();
		
		for( int i = 0; i < totalFades.Length; i++ )
		{
			if( totalFades[i].grupo ==  nroDeGrupoFade )
			{
				fade = totalFades[i];
			}
		}
		
		if( fade == null )
		{
			fade = totalFades[0];
		}

		spriteTickReloj = GetComponent<Image>();
		
		controlandoTiempo = false;
		
		timer = 0f;
		
		juegoEnPausa = false;
		
	}
	
	void Update()
	{
		if( controlandoTiempo && !juegoEnPausa )
		{
			ControlarTiempoReal();
			ControlarFillSprite();
		}
	}
	
	private void ControlarTiempoReal()
	{
		// Once the timer passes TiempoVida, the expiry notification is posted on each frame while
		// counting continues; this component is itself registered for it.
		timer += Time.deltaTime;
		
		//Se terminó el tiempo de vida
		if( timer >= TiempoVida )
		{
			Singleton<ManagerNotificaciones>.Instance.PostNotification( this, NombresNotificaciones.OnSeTerminoVidaPaciente);
		}
	}
	
	private void  ControlarFillSprite()
	{
		// Drains linearly: with TiempoVida 20 and 0.02 s frames, each frame removes 0.001,
		// reaching 0 after 20 seconds.
		spriteTickReloj.fillAmount -= Time.deltaTime / TiempoVida;
		
		if( spriteTickReloj.fillAmount <= 0f )
		{
			spriteTickReloj.fillAmount = 0f;
		}
	}
	
	//Aparece paciente
	private void OnAparecePaciente( Component sender )
	{
		fade.enabled = true;
		fade.Reset();
		
		controlandoTiempo = true;
		
		spriteTickReloj.fillAmount = 1f;
		
		timer = 0;
	}
	
	private void OnSeTerminoVidaPaciente( Component sender )
	{
		fade.ResetReversa();
		
		controlandoTiempo = false;
		
		spriteTickReloj.fillAmount = 0f;
		
		timer = 0;
	}
	
	private void OnPausaOn( Component sender )
	{
		juegoEnPausa = true;
		
		if( controlandoTiempo )
		{
			fade.ResetReversa();
		}
	}
	
	private void OnPausaOff( Component sender )
	{
		juegoEnPausa = false;
		
		if( controlandoTiempo )
		{
			fade.Reset();
		}
	}
	
	private void OnRecogiendoEnfermo( Component sender )
	{
		// Picking up the patient freezes the countdown as a pause does; OnEnfermoEnAmbulancia
		// resumes it.
		juegoEnPausa = true;
		
		if( controlandoTiempo )
		{
			fade.ResetReversa();
		}
	}
	
	private void OnEnfermoEnAmbulancia( Component sender )
	{
		juegoEnPausa = false;
		
		if( controlandoTiempo )
		{
			fade.Reset();
		}
	}
	
	private void OnLlegoAlHospital( Component sender )
	{
		juegoEnPausa = false;
		
		if( controlandoTiempo )
		{
			fade.ResetReversa();
		}
		
		controlandoTiempo = false;
	}
	
	private void OnReiniciandoAmbulancia( Component sender )
	{
		// Expires the timer locally without posting any notification.
		if( managerAmbulancia.LlevaPaciente )
		{
			OnSeTerminoVidaPaciente( this );
		}
	}
}
