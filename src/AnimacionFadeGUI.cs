using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fundido de un panel de la interfaz: Reset lo hace aparecer y ResetReversa desaparecer, en tiempoDuracion
/// segundos. Actúa sobre todos los Graphic (Image, Text...) del objeto y de sus hijos.
/// </summary>
public class AnimacionFadeGUI : MonoBehaviour
{
    /// <summary>
    /// Duración del fundido en segundos.
    /// </summary>
    public float tiempoDuracion = 0.5f;

    /// <summary>
    /// Fundido de entrada: el panel parte transparente y queda opaco al cabo de tiempoDuracion.
    /// </summary>
    public virtual void Reset()
    {
        PonerAlfa(0f);
        FundirAlfa(1f);
    }

    /// <summary>
    /// Fundido de salida: el panel queda transparente al cabo de tiempoDuracion.
    /// </summary>
    public virtual void ResetReversa()
    {
        FundirAlfa(0f);
    }

    /// <summary>
    /// Cambia la transparencia de los gráficos del panel al instante.
    /// </summary>
    public void PonerAlfa(float alfa)
    {
        foreach (Graphic grafico in GetComponentsInChildren<Graphic>())
        {
            grafico.canvasRenderer.SetAlpha(alfa);
        }
    }

    /// <summary>
    /// Lleva la transparencia de los gráficos del panel hasta alfa en tiempoDuracion segundos.
    /// </summary>
    protected void FundirAlfa(float alfa)
    {
        foreach (Graphic grafico in GetComponentsInChildren<Graphic>())
        {
            grafico.CrossFadeAlpha(alfa, tiempoDuracion, true);
        }
    }
}
