using UnityEngine;

/// <summary>
/// Clase encargada de manejar la marca de destino.
/// </summary>
public class ManagerDestino : MonoBehaviour
{
    #region Campos

    private bool posteoNotificacion;
    private bool reinicioAmbulancia;

    //Referencias a las componentes para el evento de llegar al destino.
    private ManagerAmbulancia managerAmbulancia;

    #endregion

    #region Inits
    void Awake()
    {
        // Set in Awake so the trigger starts far away before any Start runs.
        transform.position = new Vector3(0, 99999, 0);
    }
    void Start()
    {
        managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();
        posteoNotificacion = false;
        reinicioAmbulancia = false;
    }
    #endregion

    #region Collider
    void OnTriggerEnter(Collider other)
    {
        // Same rules as Hospital: this is the destination trigger, and it posts the same
        // OnLlegoAlHospital notice.
        if (other.CompareTag(CadenaMensajes.tagJugador) && !reinicioAmbulancia && managerAmbulancia.LlevaPaciente && !posteoNotificacion)
        {
            posteoNotificacion = true;
            Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnLlegoAlHospital);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(CadenaMensajes.tagJugador))
        {
            posteoNotificacion = false;
            reinicioAmbulancia = false;
        }
    }
    #endregion

    #region Métodos accesores/modificadores

    /// <summary>
    /// Método que activa la bandera de reinicio de ambulancia.
    /// </summary>
    public void ReinicioAmbulancia()
    {
        reinicioAmbulancia = true;
    }

    /// <summary>
    /// Clears the restart block without the player having to leave the trigger.
    /// </summary>
    public void OnAmbulanciaReiniciadaEnJuego()
    {
        reinicioAmbulancia = false;
    }
    #endregion
}
