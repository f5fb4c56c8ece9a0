using UnityEngine;

/// <summary>
/// Clase que maneja el COnid de click de un boton
/// </summary>
public class ManagerSoundClick : MonoBehaviour {
    #region Atributos
    /// <summary>
    /// Sonido del click
    /// </summary>
    private static AudioSource sonido;
    /// <summary>
    /// Clip del click
    /// </summary>
    private static AudioClip clip;
    /// <summary>
    /// Path del audio
    /// </summary>
    private static readonly string pathAudio = CadenaMensajes.nombrePathAudio + "BUTTON Clean Tap (mono)";
    #endregion
    #region Unity
    /// <summary>
    /// asigna el clip y audio source.
    /// </summary>
    void Start()
    {
        //asiga los componentes.
        sonido = gameObject.AddComponent("AudioSource") as AudioSource;
        // The clip is loaded from Resources, so the file must sit under a Resources folder at this
        // path.
        clip = Resources.Load(pathAudio) as AudioClip;
        // seteo las variables.
        sonido.loop = false;
        sonido.playOnAwake = false;
        sonido.clip = clip;
    }
    #endregion
    #region Métodos públicos
    /// <summary>
    /// Pauso el audio y me fijo si está reproduciendo el sonido.
    /// </summary>
    public static void PlaySoundOnClick()
    {
        // Restarting lets rapid clicks each sound from the start.
        if (sonido.isPlaying)
        {
            sonido.Stop();
        }
        // The source is static and set in Start, so a call before any instance has started finds
        // it unset.
        sonido.Play();
    }
    #endregion
}
