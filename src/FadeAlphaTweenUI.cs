using UnityEngine;

/// <summary>
/// Fundido como el de AnimacionFadeGUI que empieza después de un retraso. Puede haber varios en un mismo
/// objeto, distinguidos por grupo; cada uno actúa sobre los gráficos de su objeto con su propio tiempo.
/// </summary>
public class FadeAlphaTweenUI : AnimacionFadeGUI
{
    /// <summary>
    /// Grupo con el que un script elige su fundido entre los del objeto.
    /// </summary>
    public int grupo;

    /// <summary>
    /// Segundos que espera el fundido antes de empezar.
    /// </summary>
    public float retraso;

    /// <summary>
    /// Fundido de entrada: el panel queda transparente y aparece pasado el retraso. Cancela un fundido que
    /// todavía no había empezado.
    /// </summary>
    public override void Reset()
    {
        CancelInvoke("Aparecer");
        CancelInvoke("Desaparecer");
        PonerAlfa(0f);
        Invoke("Aparecer", retraso);
    }

    /// <summary>
    /// Fundido de salida pasado el retraso. Cancela un fundido que todavía no había empezado.
    /// </summary>
    public override void ResetReversa()
    {
        CancelInvoke("Aparecer");
        CancelInvoke("Desaparecer");
        Invoke("Desaparecer", retraso);
    }

    /// <summary>
    /// Tiempo hasta que termina el fundido: el retraso más la duración.
    /// </summary>
    public float GetTiempoDuracionMasDelay()
    {
        return tiempoDuracion + retraso;
    }

    private void Aparecer()
    {
        FundirAlfa(1f);
    }

    private void Desaparecer()
    {
        FundirAlfa(0f);
    }
}
