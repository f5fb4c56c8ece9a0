/*
 * Switches a traffic car on or off by its distance to the player, checked once per second from a
 * self-restarting coroutine. Within the camera's far clip plane plus 10, its driving, navigation,
 * AI, animator, wheels, anti-roll bars, audio, colliders and renderers run. Beyond that, they are
 * disabled and the rigidbody sleeps with gravity off. Components are cached once in
 * InitVariablesTrafico, and Activar only acts when the state changes.
 */
using UnityEngine;
using System.Collections;

public class ControladorTrafico : MonoBehaviour
{
	
	private static readonly float segundos_entre_updates = 1f;

	/// <summary>
	/// -1 marks the shared distance as not yet computed; a far clip plane of 300 gives 310 for
	/// every car.
	/// </summary>
	private static float distMaximaVisibilidad = -1f;
	
	private static Transform jugador;

	private float distancia;

	private Transform cachedTransform;

	private TSSimpleCar car;

	private TSNavigation nav;

	private TSTrafficAI ia;

	private Rigidbody body;

	private Animator anim;

	private Collider[] colliders;

	private MeshRenderer[] renderers;

    private TSAntiRollBar[] antiRoll;

	private AudioSource audioSource;


    private TSSimpleCar_Wheel[] carWheel;

	private bool estadoActivacion;

	void Start()
	{
		// True matches the components' starting state, so a car that starts in range is not
		// touched by the first check.
		estadoActivacion = true;

		cachedTransform = transform;

		if( jugador == null )
		{
            jugador = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR ).GetComponent<Transform>();
		}

		if( distMaximaVisibilidad == -1 )
		{
			Camera cam = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_JUEGO).GetComponent<Camera>();
			distMaximaVisibilidad = cam.farClipPlane + 10 ;
		}

		InitVariablesTrafico();

		StartCoroutine( this.CalcularVisibilidad() );
	}

	private void InitVariablesTrafico()
	{
		car = GetComponent<TSSimpleCar>();
		
		nav = GetComponent<TSNavigation>();
		
		ia = GetComponent<TSTrafficAI>();
		
		body = GetComponent<Rigidbody>();
		
		colliders = GetComponentsInChildren<Collider>();
		
		renderers = GetComponentsInChildren<MeshRenderer>();
		
		anim = GetComponent<Animator>();
		
		antiRoll = GetComponentsInChildren<TSAntiRollBar>();
		
		carWheel = GetComponentsInChildren<TSSimpleCar_Wheel>();
		
		audioSource = GetComponent<AudioSource>();
	}

	private IEnumerator CalcularVisibilidad()
	{
		distancia = Vector3.Distance(cachedTransform.position, jugador.position);
		
		//Activar el renderer y los controladores
		if (distancia <= distMaximaVisibilidad)
		{
			Activar(true);
		}
		//Desactivarlos
		else
		{
			Activar(false);
		}

		yield return new WaitForSeconds( segundos_entre_updates );

		StartCoroutine( this.CalcularVisibilidad() );
	}

	private void Activar( bool activar )
	{
		if( activar == estadoActivacion )
		{
			return;
		}

		// Optional components are null-checked, but the Rigidbody and the cached arrays are used
		// directly, so a car needs a Rigidbody.
		if( car != null )
		{
			car.enabled = activar;
		}

		if( nav != null )
		{
			nav.enabled = activar;
		}

		if( ia != null )
		{
			ia.enabled = activar;
		}

		// Sleep stops simulating the body while the car is hidden, and WakeUp resumes it when the
		// car is back in range.
		if( activar )
		{
			body.useGravity = true;
			body.WakeUp();
		}
		else
		{
			body.useGravity = false;
			body.Sleep();
		}
		
		
		for( int i = 0; i < colliders.Length ; i++ )
		{
			colliders[i].enabled = activar;
		}
			
		for( int i = 0; i < renderers.Length ; i++ )
		{
			renderers[i].enabled = activar;
		}
		
		if( anim != null )
		{
			anim.enabled = activar;
		}

		for( int i = 0; i < carWheel.Length; i++ )
		{
			carWheel[i].enabled = activar;
		}

		for( int i = 0; i < antiRoll.Length; i++ )
		{
			antiRoll[i].enabled = activar;
		}

		if( audioSource != null )
		{
			audioSource.enabled = activar;
		}
		
		estadoActivacion = activar;	
	}
}
