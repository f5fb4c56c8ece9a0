using UnityEngine;

/// <summary>
/// Clase que asigna el jugador como target de la camara segun el script del camera follow de Edy
/// </summary>
public class BuscarTargetJugadorCamara : MonoBehaviour
{
    #region Atributos
    /// <summary>
    /// Referencia a las variables del componente camFollowEdy
    /// </summary>
	private CamSmoothFollow camFollowEdy;
    /// <summary>
    /// Objeto que va a estar seguiendo la camara.
    /// </summary>
    public NombresReferencias.NOMBRES_REFERENCIAS objetoASeguir = NombresReferencias.NOMBRES_REFERENCIAS.CENTRO_DE_MASA_JUGADOR;
    #endregion
    #region Unity
    /// <summary>
    /// Asigna las variables al script correspondiente de Edy.
    /// </summary>
    void Start ()
	{
        // asiga el componente.
		camFollowEdy = GetComponent<CamSmoothFollow>();
        // asigno el target de acuerdo al objeto.
		camFollowEdy.target = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(objetoASeguir).transform;
	}

    #endregion
}
