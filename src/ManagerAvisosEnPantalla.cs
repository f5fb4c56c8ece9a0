using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Clase para que vigila los eventos que aparecen en el juego y cuando se producen muestra
/// una animación de un texto en pantalla, para que el jugador puedo estar al tanto de los sucesos del juego
/// en tiempo real.
/// </summary>
public class ManagerAvisosEnPantalla : MonoBehaviour
{
    #region Campos
    /// <summary>
    /// Obtiene o establece el tiempo en el que dura la animación de entrada y la de salida.
    /// </summary>
    public float tiempoDuracion = .5f;
    /// <summary>
    /// Obtiene o establece el tiempo en el que el aviso debe estar en pantalla.
    /// </summary>
    public float tiempoEnPantalla = 5;

    /// <summary>
    /// Obtiene o establece la etapa en el que el aviso se encuentra.
    /// </summary>
    private ETAPA_AVISO etapa;
    /// <summary>
    /// Obtiene o establece la referencia del fondo del aviso, en este caso una imagen.
    /// </summary>
    private Image imagen;
    /// <summary>
    /// Obtiene o establece la referencia del texto que recibe el fondo.
    /// </summary>
    private Text texto;
    private FadeAlphaTweenUI fade;
    private ManagerAmbulancia managerAmbulancia;
    #endregion

    #region Inits
    void Start()
    {
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnAparecePaciente);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnSeTerminoVidaPaciente);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnDarPuntaje);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnEnfermoEnAmbulancia);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnJuegoGanado);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnJuegoPerdido);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnReiniciandoAmbulancia);
        managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();

        etapa = ETAPA_AVISO.NADA;
        imagen = GetComponent<Image>();
        texto = GetComponentInChildren<Text>();

        //Desactivando fondo y texto.
        imagen.CrossFadeAlpha(0, .01f, false);
        texto.CrossFadeAlpha(0, .01f, false);

        fade = GetComponent<FadeAlphaTweenUI>();
    }
    #endregion

    #region Métodos Animación y Helpers

    /// <summary>
    /// Metodo para iniciar la animación de aviso.
    /// </summary>
    /// <param name="textoAMostrar"></param>
    public void PlayAnimation(string textoAMostrar)
    {
        // Both branches show the new text and restart the display time; the first cancels the
        // pending finish of a running exit, the second the pending exit.
        if (etapa != ETAPA_AVISO.ANIM_IN)
        {
            CancelInvoke("TerminarMensaje");
            etapa = ETAPA_AVISO.ANIM_IN;
            texto.text = textoAMostrar;
            fade.Reset();
            // The exit animation starts after tiempoEnPantalla seconds, 5 by default.
            Invoke("PlayAnimationOut", tiempoEnPantalla);
        }
        else
        {
            CancelInvoke("PlayAnimationOut");
            etapa = ETAPA_AVISO.ANIM_IN;
            texto.text = textoAMostrar;

            fade.Reset();

            Invoke("PlayAnimationOut", tiempoEnPantalla);
        }
    }

    /// <summary>
    /// Método para mostrar la animación de salida de nuestro aviso.
    /// </summary>
    private void PlayAnimationOut()
    {
        // Ignored if the exit is already running, so a repeated call does not restart the fade.
        if (etapa != ETAPA_AVISO.ANIM_OUT)
        {
            etapa = ETAPA_AVISO.ANIM_OUT;
            fade.ResetReversa();
            // etapa returns to NADA only after the fade plus its delay.
            Invoke("TerminarMensaje", fade.GetTiempoDuracionMasDelay());
        }
    }
    /// <summary>
    /// Final de las animaciones.
    /// </summary>
    private void TerminarMensaje()
    {
        etapa = ETAPA_AVISO.NADA;
    }

    /// <summary>
    /// While a notice is on screen, this hides or shows it again without losing its stage.
    /// </summary>
    public void Activar(bool activar)
    {
        if (activar)
        {
            if (etapa == ETAPA_AVISO.ANIM_IN)
            {
                PlayAnimation(texto.text);
            }
            else if (etapa == ETAPA_AVISO.ANIM_OUT)
            {
                PlayAnimation(texto.text);
            }
        }
        else
        {
            if (etapa == ETAPA_AVISO.ANIM_IN)
            {
                fade.ResetReversa();
                // Hiding during the entry cancels the pending exit; etapa stays ANIM_IN until
                // another message comes.
                CancelInvoke("TerminarMensaje");
                CancelInvoke("PlayAnimationOut");
            }
            else if (etapa == ETAPA_AVISO.ANIM_OUT)
            {
                fade.ResetReversa();
            }
        }
    }

    #endregion

    #region Eventos
    /// <summary>
    /// Delegado de Aparición de paciente.
    /// </summary>
    private void OnAparecePaciente(Component sender)
    {
        PlayAnimation(CadenaMensajes.juego_PacienteLlamando);
    }
    /// <summary>
    /// Delegado de muerte de pacientes.
    /// </summary>
    private void OnSeTerminoVidaPaciente(Component sender)
    {
        PlayAnimation(CadenaMensajes.juego_PacienteMurio);
    }
    /// <summary>
    /// Delegado de subida al paciente en la ambulancia.
    /// </summary>
    private void OnEnfermoEnAmbulancia()
    {
        // This handler takes no sender, unlike the other handlers.
        PlayAnimation(CadenaMensajes.juego_Paciente_En_Ambulancia);
    }
    /// <summary>
    /// Delegado para mostrar un puntaje.
    /// </summary>
    private void OnDarPuntaje()
    {
        PlayAnimation(CadenaMensajes.juego_Salvado_El_Paciente);
    }
    /// <summary>
    /// Delegado de ganar.
    /// </summary>
    /// <param name="sender"></param>
    private void OnJuegoGanado(Component sender)
    {
        PlayAnimation(CadenaMensajes.juego_Ganado);
    }
    /// <summary>
    /// Delegado para perder.
    /// </summary>
    /// <param name="sender"></param>
    private void OnJuegoPerdido(Component sender)
    {
        PlayAnimation(CadenaMensajes.juego_Perdido);
    }
    /// <summary>
    /// Delegado que se ejecuta cuando se reinicia la ambulancia, la idea es que si llegamos con el paciente a buen puerto,
    /// pero es muy lento, lo matamos por defecto. Mostrando el mensaje de que muere.
    /// </summary>
    /// <param name="sender"></param>
    private void OnReiniciandoAmbulancia(Component sender)
    {
        // A restart while carrying a patient is shown as the patient's death.
        if (managerAmbulancia.LlevaPaciente)
        {
            OnSeTerminoVidaPaciente(this);
        }
    }
    #endregion

    #region Enumerables
    /// <summary>
    /// Etapas del manager en cuestión.
    /// </summary>
    private enum ETAPA_AVISO
    {
        /// <summary>
        /// Animación de entrada.
        /// </summary>
        ANIM_IN,
        /// <summary>
        /// Animación de salida.
        /// </summary>
        ANIM_OUT,
        /// <summary>
        /// Sin animación.
        /// </summary>
        NADA
    }
    #endregion

}
