/*
 * Switches a pedestrian on or off by its distance to the player, checked once per second. Within
 * the camera's far clip plane plus 10, its navigation, AI, controller, animator, physics,
 * colliders and renderers run. Beyond that, they are all disabled and the rigidbody sleeps with
 * gravity off. Components are cached once in InitVariablesTrafico, and Activar only acts when the
 * requested state differs from the last one applied.
 */
using UnityEngine;
using System.Collections;

public class ControladorPeatones : MonoBehaviour {

	
	
	private static readonly float segundos_entre_updates = 1f;
	
	/// <summary>
	/// -1 means not yet computed; the value is shared by all pedestrians, so only the first to
	/// start reads the camera.
	/// </summary>
	private static float distMaximaVisibilidad = -1f;
	
	private static Transform jugador;
	
	private float distancia;
	
	private Transform cachedTransform;
	
	private TSNavigation nav;

	private TSTrafficAI ia;

    private PedestrianController controller;

	private Rigidbody body;

	private Animator anim;

	private Collider[] colliders;

	private MeshRenderer[] renderers;

	private SkinnedMeshRenderer[] skinnedRenderers;
	
	private bool estadoActivacion;
	
	
	void Start()
	{
		// Starts true because every component is taken to be enabled, so a pedestrian already in
		// range is left untouched.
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
		nav = GetComponent<TSNavigation>();
		
		ia = GetComponent<TSTrafficAI>();

		body = GetComponent<Rigidbody>();

		colliders = GetComponentsInChildren<Collider>();

		renderers = GetComponentsInChildren<MeshRenderer>();

		skinnedRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();

        controller = GetComponent<PedestrianController>();

		anim = GetComponent<Animator>();

	}


	/// <summary>
	/// Restarts itself after each wait, so there is one check per second for the life of the
	/// object.
	/// </summary>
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

		if( nav != null )
		{
			nav.enabled = activar;
		}
		
		if( ia != null )
		{
			ia.enabled = activar;
		}

		// The Rigidbody is used without a null check, so the pedestrian must have one.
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

		for( int i = 0; i < skinnedRenderers.Length ; i++ )
		{
			skinnedRenderers[i].enabled = activar;
		}
	
        if( controller != null )
		{
            controller.enabled = activar;
		}

		if( anim != null )
		{
			anim.enabled = activar;
		}
	
		estadoActivacion = activar;	
	}
}
