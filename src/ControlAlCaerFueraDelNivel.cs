using UnityEngine;
using System.Collections;

/// <summary>
/// Script que se le asigna a la camara para manejar la niebla al caer afuera del nivel
/// </summary>
public class ControlAlCaerFueraDelNivel : MonoBehaviour
{
    #region Atributos
    /// <summary>
    /// referencia a la ambulancia para leer la posicion de su centro de masa.
    /// </summary>
    private Transform posicionCentroMasa;
    /// <summary>
    /// Referencia a la camara principal para revisar su posicion.
    /// </summary>
    private Transform posicionCamara;
    /// <summary>
    /// Variable que almacena la posicion y de agua para evitar acceder todo el tiempo a ella y q sea mas eficiente.
    /// </summary>
    private Transform posicionAgua;
    /// <summary>
    /// Variable que almacena el offset en Y de la ambulancia.
    /// </summary>
    private float offsetY;
    /// <summary>
    /// Variable que guarda el tiempo entre lecturas de la posicion.
    /// </summary>
    private static readonly float tiempoEntreUpdates = 0.5f;
    /// <summary>
    /// Color azul de la niebla del agua.
    /// </summary>
    private static readonly Color32 color = new Color32(90, 146, 155, 255);
    /// <summary>
    /// Componente que mira hacia el objetivo, que es el centro de masa de la ambulancia.
    /// </summary>
    private SmoothLookAt smoothLookAt;
    /// <summary>
    /// Componente que mueve la camara hacia un objetivo.
    /// </summary>
    private CamSmoothFollow smoothFollow;
    /// <summary>
    /// Indica si ya se hizo el audio de splash.
    /// </summary>
    private bool reprodujoSplash;
    /// <summary>
    /// Indica si tiene que dejar de leer la posicion.
    /// </summary>
    private bool enPausa;
    #endregion
    #region Unity
    /// <summary>
    /// Se le pone atag a la camara personaje, se prende el listener, se inicializan todas las variables.
    /// También se inicia la corutina de lectura de posicion.
    /// </summary>
    void Start()
    {
        // Me agrego de oyente para poder dejar de seguir el objetivo y agarrar al centro de masa.
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnAmbulanciaBajoAgua);
        // Without this listener, the restart notification would never turn the fog off or bring
        // back follow.
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnReiniciandoAmbulancia);

        // Adquiero los componetes para poder tener acceso a sus referencias
        GameObject referenciaCamara = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_JUEGO);
        posicionCentroMasa = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.CENTRO_DE_MASA_JUGADOR).GetComponent<Transform>();
        posicionCamara = referenciaCamara.GetComponent<Transform>();
        posicionAgua = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.AGUA).GetComponent<Transform>();

        // Asigno los atributos iniciales a la niebla general de la escena.
        RenderSettings.fog = false;
        // Fog is only configured here; it stays off until the car goes under water.
        RenderSettings.fogColor = color;
        RenderSettings.fogDensity = 0.07f;
        RenderSettings.fogMode = FogMode.Exponential;

        // Obtengo el Offset en Y para dar mas tiempo para la transicion.
        GameObject jugador = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR);
        MeshRenderer meshRenderer = jugador.GetComponentInChildren<MeshRenderer>();
        // The margin is one and a half times the car mesh height: a mesh 2 high gives 3 units
        // above and below the water line.
        offsetY = meshRenderer.bounds.size.y*1.5f;

        // Adquiero los componenetes necesarios
        smoothLookAt = referenciaCamara.GetComponent<SmoothLookAt>();
        smoothFollow = referenciaCamara.GetComponent<CamSmoothFollow>();
        // Seteo los valores iniciales
        smoothLookAt.target = posicionCentroMasa;
        smoothLookAt.enabled = false;
        reprodujoSplash = false;
        // Comienzo la corutina para actualizar la vista de la camara al caer.
        enPausa = false;
        // Position is polled every 0.5 s, not every frame.
        StartCoroutine(ControlarPosicionAmbulancia());
    }

    /// <summary>
    /// Corutina que chequea la posicion de la ambulancia comparada con la del agua cada cierto tiempo.
    /// </summary>
    IEnumerator ControlarPosicionAmbulancia()
    {
        //Controla la posicion y luego espera tiempoEntreUpdates
        Controlar();
        yield return new WaitForSeconds(tiempoEntreUpdates);
        // Each pass starts a new coroutine instead of looping in this one.
        StartCoroutine(ControlarPosicionAmbulancia());
    }
    #endregion

    #region Métodos privados
    /// <summary>
    /// Controla la posicion de la ambulancia y en tal caso activa la niebla y manda notificacion de que cambie a mirar el centro de masa.
    /// </summary>
    void Controlar()
    {
        // While paused, nothing is checked until the restart notification clears it.
        if (!enPausa)
        {
            // Si toco el agua me mira el centro de masa y prendo la niebla.
            if (posicionCentroMasa.position.y < (posicionAgua.position.y - offsetY))
            {
                // The notification fires only when the car is well below the water and the camera
                // is also near it.
                if (posicionCamara.position.y < (posicionAgua.position.y + offsetY))
                {
                    /// <summary>
                    /// Notifico a OnAmbulanciaBajoAgua.
                    /// </summary>
                    Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnAmbulanciaBajoAgua);
                }
            }
            // The splash plays once per dive and is rearmed when the centre of mass rises back
            // above the water.
            if (posicionCentroMasa.position.y < (posicionAgua.position.y))
            {
                if (!reprodujoSplash)
                {
                    AudioOneShot.PlayOneShot(ControladorAudio.NOMBRES_CLIPS_AUDIO.SPLASH_AGUA);
                    reprodujoSplash = true;
                }
            }
            else
            {
                if (reprodujoSplash)
                {
                    reprodujoSplash = false;
                }
            }
        }
    }

    /// <summary>
    /// Se le pasa por parametro un componente y activa la niebla, tambien deja de seguir al objetivo para pasar a seguir
    /// el centro de masa.
    /// </summary>
    void OnAmbulanciaBajoAgua(Component sender)
    {
        RenderSettings.fog = true;
        // Pausing stops this notification from being posted again on every poll.
        enPausa = true;
        // Cancelling first keeps a single pending switch even if the notification repeats.
        CancelInvoke("DejarDeSeguir");
        Invoke("DejarDeSeguir", 0.5f);
    }

    /// <summary>
    /// Me hace que no siga mas al objetivo sino al centro de masa.
    /// </summary>
    void DejarDeSeguir()
    {        
        // Each switch cancels the opposite pending one, so a dive and a restart close together
        // cannot fight over the camera.
        CancelInvoke("ComenzarASeguir");
        smoothFollow.enabled = false;
        smoothLookAt.enabled = true;
    }
    
    /// <summary>
    /// Me hace que siga mas al objetivo sino al centro de masa.
    /// </summary>
    void ComenzarASeguir()
    {
        CancelInvoke("DejarDeSeguir");
        smoothFollow.enabled = true;
        smoothLookAt.enabled = false;
    }

    /// <summary>
    /// Se le pasa por parametro un componente y desactiva la niebla, tambien hace que siga a la ambulancia y a su CM.
    /// </summary>
    void OnReiniciandoAmbulancia(Component sender)
    {
        RenderSettings.fog = false;
        enPausa = false;
        // The 0.2 s delay gives the restart time to reposition the car before the camera follows
        // again.
        CancelInvoke("ComenzarASeguir");
        Invoke("ComenzarASeguir", 0.2f);
    }
    #endregion
}
