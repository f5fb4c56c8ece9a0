using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Aviso en pantalla de la selección de nivel y de la tienda: muestra un texto en su Text hijo con el fundido
/// de entrada de su AnimacionFadeGUI y lo oculta pasados tiempoEnPantalla segundos.
/// </summary>
public class ManagerAvisosJuego : MonoBehaviour
{
    #region Campos
    /// <summary>
    /// Segundos que el aviso queda en pantalla.
    /// </summary>
    public float tiempoEnPantalla = 3f;

    private Text texto;
    private AnimacionFadeGUI fade;
    #endregion

    #region Inits
    void Start()
    {
        texto = GetComponentInChildren<Text>();
        fade = GetComponent<AnimacionFadeGUI>();

        //El aviso empieza oculto.
        fade.PonerAlfa(0f);
    }
    #endregion

    #region Métodos
    /// <summary>
    /// Muestra el texto. Un aviso nuevo reemplaza al anterior y vuelve a contar el tiempo en pantalla.
    /// </summary>
    public void PlayAnimation(string textoAMostrar)
    {
        texto.text = textoAMostrar;
        fade.Reset();

        CancelInvoke("Ocultar");
        Invoke("Ocultar", tiempoEnPantalla);
    }

    private void Ocultar()
    {
        fade.ResetReversa();
    }
    #endregion
}
