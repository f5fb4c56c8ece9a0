/*
 * Shows or hides a city block by switching its child renderers and colliders on or off. Start
 * enables the block if its first collider lies within the camera's far clip distance plus 10 of
 * the player. After that, the player's tag entering or leaving the trigger switches it.
 */
using UnityEngine;

public class ControladorOnTriggerCiudad : MonoBehaviour {

	private MeshRenderer[] renderers;
	private Collider[] colliders;
	private bool yaHizoInit;
	
	/// <summary>
	/// Static, so the player and the distance are looked up once and shared by every block; a far
	/// clip plane of 500 gives 510.
	/// </summary>
	private static float distMaximaVisibilidad;
	private static Transform jugador = null;

	void Start()
	{
		if( jugador == null )
		{
			jugador = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR ).GetComponent<Transform>();
			Camera cam = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_JUEGO ).GetComponent<Camera>();
			distMaximaVisibilidad = cam.farClipPlane + 10;
		}

		MeshRenderer[] rendTotal = GetComponentsInChildren<MeshRenderer>();

		if( rendTotal != null && rendTotal.Length > 0)
		{
			renderers = new MeshRenderer[ rendTotal.Length ];

			for(  int i = 0; i < renderers.Length; i++ )
			{
				renderers[i] = rendTotal[i];
			}
		}

		Collider[] collidersTotal = GetComponentsInChildren<Collider>();

		if( rendTotal != null && rendTotal.Length > 0)
		{
			// Entry 0 of the collider list is left out of the toggled set and used as the distance
			// reference. Because it stays enabled, the trigger events keep arriving.
			colliders = new Collider[ collidersTotal.Length - 1 ];

			for(  int i = 0; i < colliders.Length; i++ )
			{
				colliders[i] = collidersTotal[ i + 1 ];
			}
		}

		yaHizoInit = true;

		float distActual = Vector3.Distance(  collidersTotal[0].bounds.center, jugador.position );

		if( distActual <= distMaximaVisibilidad )
		{
			Activar( true );
		}
		else
		{
			Activar( false );
		}
	}

	private void Activar( bool activar )
	{
		// Trigger events that arrive before Start are ignored.
		if( !yaHizoInit )
		{
			return;
		}

		if( renderers != null )
		{
			for(  int i = 0; i < renderers.Length; i++ )
			{
				if( renderers[ i ] != null )
				{
					renderers[i].enabled = activar;
				}
			}
		}

		if( colliders != null  )
		{
			for(  int i = 0; i < colliders.Length; i++ )
			{
				if( colliders[ i ] != null )
				{
					colliders[i].enabled = activar;
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if( other.CompareTag( CadenaMensajes.tagJugador ) )
		{
			Activar( true );
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if( string.Compare ( other.tag, CadenaMensajes.tagJugador ) == 0 )
		{
			Activar( false );
		}
	}
}
