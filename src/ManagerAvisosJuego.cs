using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Aviso en pantalla de la selección de nivel y de la tienda: muestra un texto en su Text hijo con un fundido
/// de entrada y lo oculta pasados tiempoEnPantalla segundos.
/// </summary>
public class ManagerAvisosJuego : MonoBehaviour
{
    #region Campos
    /// <summary>
    /// Duración de los fundidos de entrada y de salida.
    /// </summary>
    public float tiempoDuracion = .5f;
    /// <summary>
    /// Segundos que el aviso queda en pantalla.
    /// </summary>
    public float tiempoEnPantalla = 3f;

    private Text texto;
    #endregion

    #region Inits
    void Start()
    {
        texto = GetComponentInChildren<Text>();

        //El aviso empieza oculto.
        foreach (Graphic grafico in GetComponentsInChildren<Graphic>())
        {
            grafico.canvasRenderer.SetAlpha(0f);
        }
    }
    #endregion

    #region Métodos
    /// <summary>
    /// Muestra el texto. Un aviso nuevo reemplaza al anterior y vuelve a contar el tiempo en pantalla.
    /// </summary>
    public void PlayAnimation(string textoAMostrar)
    {
        texto.text = textoAMostrar;
        Fundir(1f);

        CancelInvoke("Ocultar");
        Invoke("Ocultar", tiempoEnPantalla);
    }

    private void Ocultar()
    {
        Fundir(0f);
    }

    private void Fundir(float alfa)
    {
        foreach (Graphic grafico in GetComponentsInChildren<Graphic>())
        {
            grafico.CrossFadeAlpha(alfa, tiempoDuracion, true);
        }
    }
    #endregion
}
