using UnityEngine;

/// <summary>
/// Clase que define la conducta y comportamiento del hospital.
/// </summary>
public class Hospital : MonoBehaviour
{
    #region Campos
    /// <summary>
    /// Stops repeated OnLlegoAlHospital notices while the player stays inside; it is cleared on
    /// exit.
    /// </summary>
    private bool posteoNotificacion;
    private bool reinicioAmbulancia;

    //Referencias a las componentes para el evento de llegar al destino.
    private ManagerAmbulancia managerAmbulancia;


    #endregion

    #region Inits
    void Start()
    {
        managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();
        posteoNotificacion = false;
    }
    #endregion

    #region Collider
    void OnTriggerEnter(Collider other)
    {
        // It needs the player, a patient on board, no restart in progress and no prior notice
        // since the last entry.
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
            // Leaving clears both flags, so the next entry can post again.
            posteoNotificacion = false;
            reinicioAmbulancia = false;
        }
    }
    #endregion

    #region Métodos Accesores/Modificadores
    /// <summary>
    /// Método que activa la bandera de reinicio de ambulancia.
    /// </summary>
    public void ReinicioAmbulancia()
    {
        // Blocks arrival until the player leaves the trigger.
        reinicioAmbulancia = true;
    }
    #endregion
}
