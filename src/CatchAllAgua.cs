using UnityEngine;

/// <summary>
/// Script que se pone al collider que se cae fuera del mapa.
/// </summary>
public class CatchAllAgua : MonoBehaviour
{

    /// <summary>
    /// Detecta si yaego al jugador y lo reinicia.
    /// </summary>
    /// <param name="col"></param>
    void OnTriggerEnter(Collider col)
    {
        // Only objects with the player tag restart the car; any other collider is ignored.
        if (col.CompareTag(CadenaMensajes.tagJugador))
        {
            Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnReiniciandoAmbulancia);
        }
    }
}
