using UnityEngine;

/// <summary>
/// Fundidos de los paneles del menu principal. Va en el mismo objeto que ManagerLogicaMenuPrincipal, que
/// llama a estos métodos.
/// </summary>
public class ManagerAnimacionesMenuPrincipal : MonoBehaviour
{
    #region Atributos
    /// <summary>
    /// Panel del menu principal (visible al entrar).
    /// </summary>
    public AnimacionFadeGUI menu;
    /// <summary>
    /// Panel de settings.
    /// </summary>
    public AnimacionFadeGUI settings;
    /// <summary>
    /// Ventana de salida del juego.
    /// </summary>
    public AnimacionFadeGUI exit;
    #endregion

    #region Unity
    /// <summary>
    /// Al entrar solo se ve el menu: settings y la ventana de salida empiezan transparentes.
    /// </summary>
    void Start()
    {
        settings.PonerAlfa(0f);
        exit.PonerAlfa(0f);
    }
    #endregion

    #region Metodos publicos
    public void FadeMenuIn()
    {
        menu.Reset();
    }

    public void FadeMenuOut()
    {
        menu.ResetReversa();
    }

    public void FadeSettingsIn()
    {
        settings.Reset();
    }

    public void FadeSettingsOut()
    {
        settings.ResetReversa();
    }

    public void FadeExitIn()
    {
        exit.Reset();
    }

    public void FadeExitOut()
    {
        exit.ResetReversa();
    }

    /// <summary>
    /// Al salir del juego se desvanece todo el menu.
    /// </summary>
    public void FadeMenuSALIRJUEGO()
    {
        menu.ResetReversa();
        settings.ResetReversa();
        exit.ResetReversa();
    }
    #endregion
}
