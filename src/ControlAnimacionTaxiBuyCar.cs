using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Script que se le pone a la canasta para controlar la animacion de traslacion y giros de las ruedas del taxi en la store.
/// </summary>
public class ControlAnimacionTaxiBuyCar : MonoBehaviour
{
    #region Atributos    
    /// <summary>
    /// Animacion de traslacion de la canasta junto a los auto.
    /// </summary>
    private Animator animTraslacion;
    /// <summary>
    /// enum que indica el estado de la animacion.
    /// </summary>
    private enum ESTADO_ANIMACION { TERMINO_SALIDA, ENTRADA, TERMINO_ENTRADA, SALIDA };
    /// <summary>
    /// Estado de la animacion.
    /// </summary>
    private ESTADO_ANIMACION estadoAnim;
    /// <summary>
    /// Cadena de texto del bool que indica si rota o no la rueda
    /// </summary>
    private static readonly string nombreGirar = CadenaMensajes.nombre_animacion_girar_rueda;
    /// <summary>
    /// Vector que guarda los componenets animator.
    /// </summary>
    private List<Animator> animaciones = new List<Animator>();
    #endregion
    #region Unity
    /// <summary>
    /// Asigna los compoenntes para poder animar.
    /// </summary>
    void Awake()
    {
        Animator[] getAnim = GetComponentsInChildren<Animator>();
        // The first Animator found moves the basket; all the rest are wheels, so the order of
        // children matters.
        animTraslacion = getAnim[0];
        for (int i = 1; i < getAnim.Length; i++)
        {
            getAnim[i].SetBool(nombreGirar, true);
            animaciones.Add(getAnim[i]);
        }
        // Starting in ENTRADA makes the first ActivarEntrada call do nothing.
        estadoAnim = ESTADO_ANIMACION.ENTRADA;
    }
    #endregion
    #region Métodos públicos
    /// <summary>
    /// Deja de girar las ruedas y va a la animacion de entrada.
    /// </summary>
    private void DejarDeGirarRuedasEntrada()
    {
        // Animation events of the taxi clips call this, DejarDeGirarRuedasSalida, TerminoEntrada and
        // TerminoSalidaAuto by name.
        DejarDeGirarRuedas();
    }

    /// <summary>
    /// Deja de girar las ruedas y va a la animacion de salida.
    /// </summary>
    private void DejarDeGirarRuedasSalida()
    {
        DejarDeGirarRuedas();
        estadoAnim = ESTADO_ANIMACION.TERMINO_SALIDA;
    }


    /// <summary>
    /// Inicia la animacion de entrada
    /// </summary>
    public void ActivarEntrada()
    {
        // A repeat call during the same phase is ignored, so the animation does not restart.
        if (estadoAnim == ESTADO_ANIMACION.ENTRADA)
            return;
        animTraslacion.Play("AnimacionTaxisBuyCar");
        for (int i = 0; i < animaciones.Count; i++)
        {
            animaciones[i].Play(0);
            animaciones[i].SetBool(nombreGirar, true);
        }
        estadoAnim = ESTADO_ANIMACION.ENTRADA;
    }

    /// <summary>
    /// Marca que termino la animacion de entrada.
    /// </summary>
    private void TerminoEntrada()
    {
        estadoAnim = ESTADO_ANIMACION.TERMINO_ENTRADA;
    }

    /// <summary>
    /// Inicia la animacion de salida (traslacion y giro de las ruedas).
    /// </summary>
    public void ActivarSalida()
    {
        if (estadoAnim == ESTADO_ANIMACION.SALIDA)
            return;
        animTraslacion.Play("AnimacionTaxisBuyCarSalida");
        for (int i = 0; i < animaciones.Count; i++)
        {
            animaciones[i].Play(0);
            animaciones[i].SetBool(nombreGirar, true);
        }
        estadoAnim = ESTADO_ANIMACION.SALIDA;
    }
    
    /// <summary>
    /// Metodo que me desactiva el objeto.
    /// </summary>
    private void TerminoSalidaAuto()
    {
        // If the exit has not reached TERMINO_SALIDA yet, the object is hidden 0.5 s later instead
        // of now.
        if (estadoAnim == ESTADO_ANIMACION.TERMINO_SALIDA)
            SalidaInvoke();
        else
            Invoke("SalidaInvoke", 0.5f);
    }
    #endregion
    #region Métodos privados
    /// <summary>
    /// Cuando se activa, me repite la animacion de las ruedas
    /// </summary>
    void OnEnable()
    {
        // The wheel list is filled in Awake, which runs before the first OnEnable.
        for (int i = 0; i < animaciones.Count; i++)
        {
            animaciones[i].Play(0);
            animaciones[i].SetBool(nombreGirar, true);
        }
    }


    /// <summary>
    /// Deja de girar las ruedas
    /// </summary>
    void DejarDeGirarRuedas()
    {
        for (int i = 0; i < animaciones.Count; i++)
        {
            animaciones[i].SetBool(nombreGirar, false);
        }
    }

    /// <summary>
    /// Invoka la desactivacion del objeto.
    /// </summary>
    void SalidaInvoke()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
