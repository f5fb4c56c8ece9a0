using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Piezas con las que los constructores de escenas arman los objetos, como los dejaria el editor de Unity.
/// </summary>
static class Construir
{
    public static GameObject Objeto(string nombre, GameObject padre = null)
    {
        GameObject objeto = new GameObject(nombre);
        if (padre != null)
            objeto.transform.SetParent(padre.transform);
        return objeto;
    }

    /// <summary>
    /// Registra el objeto en ManagerReferencias con ReferenciaBasica, como en el Inspector.
    /// </summary>
    public static GameObject Referencia(GameObject objeto, NombresReferencias.NOMBRES_REFERENCIAS nombre)
    {
        objeto.AddComponent<ReferenciaBasica>().nombreReferencia = nombre;
        return objeto;
    }

    public static Text Texto(string nombre, GameObject padre, string texto = "")
    {
        Text componente = Objeto(nombre, padre).AddComponent<Text>();
        componente.text = texto;
        return componente;
    }

    public static Button Boton(string nombre, GameObject padre, System.Action alClic)
    {
        Button boton = Objeto(nombre, padre).AddComponent<Button>();
        boton.gameObject.AddComponent<Image>();
        if (alClic != null)
            boton.onClick.AddListener(alClic);
        return boton;
    }

    public static Slider Deslizador(string nombre, GameObject padre, System.Action<float> alCambiar)
    {
        Slider slider = Objeto(nombre, padre).AddComponent<Slider>();
        if (alCambiar != null)
            slider.onValueChanged.AddListener(alCambiar);
        return slider;
    }

    /// <summary>
    /// Boton con EventTrigger de pointer down/up.
    /// </summary>
    public static GameObject Pulsador(string nombre, GameObject padre, System.Action alPresionar, System.Action alSoltar)
    {
        GameObject objeto = Objeto(nombre, padre);
        objeto.AddComponent<Image>();
        EventTrigger trigger = objeto.AddComponent<EventTrigger>();
        trigger.alPresionar.AddListener(alPresionar);
        trigger.alSoltar.AddListener(alSoltar);
        return objeto;
    }

    /// <summary>
    /// Panel de la interfaz con su AnimacionFadeGUI.
    /// </summary>
    public static GameObject Panel(string nombre, GameObject padre, float tiempoDuracion)
    {
        GameObject panel = Objeto(nombre, padre);
        panel.AddComponent<Image>();
        panel.AddComponent<AnimacionFadeGUI>().tiempoDuracion = tiempoDuracion;
        return panel;
    }
}
