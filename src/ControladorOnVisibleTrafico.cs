/*
 * Once per second, enables the traffic spawner on this object while the player is within 1.5 times
 * the camera's far clip distance, and disables it beyond that; a far clip of 400 gives 600.
 */
using UnityEngine;
using System.Collections;

public class ControladorOnVisibleTrafico : MonoBehaviour {

	
	
	private static readonly float segundos_entre_updates = 1f;
	
	/// <summary>
	/// -1 marks the shared distance as not yet computed; the first instance to start fills it in.
	/// </summary>
	private static float distMaximaVisibilidad = -1f;
	
	private static Transform jugador;
	
	private float distancia;
	
	private Transform cachedTransform;
	
	private TSTrafficSpawner spawner;
	
	private bool estadoActivacion;
	
	
	void Start()
	{
		// The spawner is taken to start enabled, so the first check only changes something when
		// out of range.
		estadoActivacion = true;
		
		cachedTransform = transform;
		
		if( jugador == null )
		{
            jugador = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR ).GetComponent<Transform>();
		}
		
		if( distMaximaVisibilidad == -1 )
		{
			Camera cam = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_JUEGO ).GetComponent<Camera>();
			distMaximaVisibilidad = cam.farClipPlane * 1.5f;
		}
		
		spawner = GetComponent<TSTrafficSpawner>();
		
		StartCoroutine( this.CalcularVisibilidad() );
	}
	
	private IEnumerator CalcularVisibilidad()
	{
        distancia = Vector3.Distance(cachedTransform.position, jugador.position);
		
		//Activar el spawner
		if (distancia <= distMaximaVisibilidad)
		{
			Activar(true);
		}
		//Desactivarlo
		else
		{
			Activar(false);
		}
		
		yield return new WaitForSeconds( segundos_entre_updates );
		
		// Each pass starts a fresh coroutine and then ends, which gives one check per second.
		StartCoroutine( this.CalcularVisibilidad() );
	}
	
	private void Activar( bool activar )
	{
		if( estadoActivacion == activar )
		{
			return;
		}
		
		spawner.enabled = activar;		
		
		estadoActivacion = activar;	
	}

}
