using UnityEngine;

/// <summary>
/// Clase que hace un hacer un button sound on click.
/// </summary>
public class SoundClickButton : Singleton<SoundClickButton>
{
    #region Unity
    /// <summary>
    /// iniciarlizacion.
    /// </summary>
    void Start()
    {
        // si hacemos click llamo a SoundOnClick.
        UnityEngine.UI.Button thisButton = GetComponent<UnityEngine.UI.Button>();
        // The object needs a Button component; the sound plays through ManagerSoundClick's static
        // source.
        thisButton.onClick.AddListener(() => { PlaySoundOnClick(); });
    }
    #endregion

    #region Métodos Privados
    /// <summary>
    /// Llmo al metodo principal.
    /// </summary>
    void PlaySoundOnClick()
    {
        // llamo a la base.
        ManagerSoundClick.PlaySoundOnClick();
    }
    #endregion
}
