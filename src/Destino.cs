using UnityEngine;

/// <summary>
/// Clase para controlar la marca del destino.
/// </summary>
public class Destino : MonoBehaviour
{
    /// <summary>
    /// The marker itself, which is registered as MARCA_DESTINO while a patient is being carried.
    /// </summary>
    private Transform transformDestino;
    /// <summary>
    /// Glowing marker, shown or hidden together with the registration of the destination.
    /// </summary>
    private Transform transformMarcaLuminosa;

    #region Inits
    private void Start()
    {
        //Inicializando Singleton y referencias.
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnInit);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnLlegoAlHospital);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnEnfermoEnAmbulancia);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnSeTerminoVidaPaciente);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnReiniciandoAmbulancia);
        transformDestino = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MARCA_DESTINO).GetComponent<Transform>();
        transformMarcaLuminosa = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MARCA_LUMINOSA_DESTINO).GetComponent<Transform>();
        Transform transformJugador = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<Transform>();

        //Lo ubicamos debajo del jugador para no causar errores.
        transformDestino.position = transformJugador.position;
        transformDestino.rotation = transformJugador.rotation;
        // The player's position is written first and then overwritten by a point far above the
        // map, so the only lasting effect of the copy is the rotation.
        transformDestino.position = new Vector3(0, 99999, 0);

        //Aseguramos su desactivación
        Invoke("DesactivarEnInitInvoke", 0.1f);
    }

    #endregion

    #region Helpers y métodos del manager de notificaciones
    /// <summary>
    /// Método para desactivar desde el Invoke en el Start.
    /// </summary>
    private void DesactivarEnInitInvoke()
    {
        // This runs after a 0.1 s delay, so that other Start methods have already read the
        // MARCA_DESTINO reference before it is removed.
        Activar(false);
    }

    /// <summary>
    /// Método que ejecuta el manager de notificaciones en caso de terminar el nivel.
    /// </summary>
    /// <param name="sender"></param>
    private void OnInit(Component sender)
    {
        Activar(false);
        // Translate moves relative to the current spot, so the marker is left far below wherever
        // it was when OnInit arrived.
        transformDestino.Translate(0, -100000, 0);
    }
    /// <summary>
    /// Método que activa o desactiva la referencia de actualización y el gameobject en cuestión.
    /// </summary>
    /// <param name="activar"></param>
    private void Activar(bool activar)
    {
        //En algunos casos al cerrar la escena, el Singleton se destruye antes que el este método se llame de forma tardía, arrojando un error.
        if (Singleton<ManagerReferencias>.Instance != null)
        {
            if (!activar)
            {
                // Removing the reference makes MARCA_DESTINO unavailable to anyone looking it up
                // while no patient is on board.
                Singleton<ManagerReferencias>.Instance.EliminarReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MARCA_DESTINO);
            }
            else
            {
                Singleton<ManagerReferencias>.Instance.AgregarReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MARCA_DESTINO, transformDestino.gameObject);
            }
        }
        // This runs even when the singleton is gone, so the glowing marker is always hidden or
        // shown.
        transformMarcaLuminosa.gameObject.SetActive(activar);
    }

    /// <summary>
    /// Método que ejecuta el manager de notificaciones cuando llegamos al hospital.
    /// </summary>
    /// <param name="sender"></param>
    private void OnLlegoAlHospital(Component sender)
    {
        Activar(false);
    }
    /// <summary>
    /// Método que ejecuta el manager de notificaciones cuando llevamos un enfermo en la ambulancia.
    /// </summary>
    /// <param name="sender"></param>
    private void OnEnfermoEnAmbulancia(Component sender)
    {
        // This is the only handler that shows the destination; every other event hides it.
        Activar(true);
    }
    /// <summary>
    /// Método que ejecuta el manager de notificaciones cuando el paciente murio.
    /// </summary>
    /// <param name="sender"></param>
    private void OnSeTerminoVidaPaciente(Component sender)
    {
        Activar(false);
    }
    /// <summary>
    /// Método que ejecuta el manager de notificaciones cuando en el hospital reiniciamos la ambulancia.
    /// </summary>
    /// <param name="sender"></param>
    private void OnReiniciandoAmbulancia(Component sender)
    {
        Activar(false);
    }

    #endregion

    /// <summary>
    /// Método que cambia la posición de la marca de destino.
    /// </summary>
    /// <param name="nuevaTransform"></param>
    public void SetPosicionDestino(Transform nuevaTransform)
    {
        // Both position and rotation are copied, so the marker also takes the orientation of the
        // given target.
        transformDestino.position = nuevaTransform.position;
        transformDestino.rotation = nuevaTransform.rotation;
    }

}
