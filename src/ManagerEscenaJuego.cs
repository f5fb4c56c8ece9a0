/*
 * Runs the in-game scene's UI and music in response to broadcast notifications. Start subscribes
 * this component to a set of notification names, looks up panels, the volume slider and managers
 * through the reference registry, restores the saved volume and starts the waiting music. Handlers
 * fade panels in or out and deactivate them once the fade time has passed through Invoke, and they
 * swap music clips as the ambulance picks up and delivers patients. enPausa and enAnimacion decide
 * what the Escape key does in Update. Level, shop and menu loads fade the music out, then load the
 * target after a delay held in the shared nombreNivelACargar field.
 */
using UnityEngine;
using UnityEngine.UI; 


public class ManagerEscenaJuego : MonoBehaviour
{
    //Panales de control del juego
    private GameObject panelExit;
    private GameObject panelPausa;
    private GameObject panelGUI;
    private GameObject panelPresentacion;
    private GameObject panelResumen;
    /// <summary>
    /// Seconds for the opening music fade-in. Scene loads use half of it, so with 3.0 they fade out
    /// over 1.5 seconds before loading.
    /// </summary>
    public float duracionFadeMusica = 3.0f;
    //Audio
    private AudioSource audioSource;
    private MusicManager musicManager;
    //Animaciones del GUI
    private AnimacionFadeGUI fadeGUI;
    private AnimacionFadeGUI fadePausa;
    private AnimacionFadeGUI fadeExit;
    private FadeAlphaTweenUI fadeResumen;

    private ManagerAvisosEnPantalla avisosEnPantalla;

    /// <summary>
    /// True while the pause panel or the end-of-level summary is shown. Update uses it to choose
    /// whether Escape posts pause-off or pause-on.
    /// </summary>
    private bool enPausa;
    /// <summary>
    /// True from the patient pickup until the patient is aboard, and from the hospital arrival
    /// until a score is given. While it is set, Escape is ignored.
    /// </summary>
    private bool enAnimacion;

    private Slider sliderVolumen;

    private ManagerDestino destino;

    private ManagerAmbulancia managerAmbulancia;

    private GameObject botonShop;
    private GameObject botonCoins;

    //Propiedades
    string nombreNivelACargar = string.Empty;
    /// <summary>
    /// PlayerPrefs key under which CargarShop stores the level the shop was opened from.
    /// </summary>
    private readonly string claveNivelACargar = CadenaMensajes.clave_nivel_a_cargar;
    private string claveVolumen = CadenaMensajes.clave_volumen;

    void Awake()
    {
        // Force safe ambient light, because scene lightbakes were created in the editor an might not be compatible with the device
        RenderSettings.ambientLight = new Color(0, 0, 0, 0);
    }
 

    void Start()
    {
        #region Suscripciones
        // Registers for each notification name. The private handlers below carry the same names as
        // the notifications they answer.
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnInit);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnAparecePaciente);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnSeTerminoVidaPaciente);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPorMostrarResumenFinalNivel);

        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPausaOn);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPausaOff);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnExitOn);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnExitOff);

        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnSalirNivel);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnReiniciarJuego);

        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnRecogiendoEnfermo);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnEnfermoEnAmbulancia);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnLlegoAlHospital);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnDarPuntaje);

        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPacienteSalvado);

        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnJuegoGanado);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnJuegoPerdido);

        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnCargandoNuevoNivelJuego);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnReiniciandoAmbulancia);
        #endregion

        // These lookups depend on every ReferenciaBasica having registered itself in its Awake,
        // which Unity runs before any Start in the loaded scene.
        managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();
        sliderVolumen = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.SLIDER_VOLUMEN_JUEGO).GetComponent<Slider>();
        destino = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MARCA_DESTINO).GetComponent<ManagerDestino>();
        avisosEnPantalla = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.AVISO_EN_PANTALLA).GetComponent<ManagerAvisosEnPantalla>();
        panelExit = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PANEL_EXIT);
        panelPausa = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PANEL_PAUSA);
        panelGUI = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PANEL_GUI_JUEGO);
        panelPresentacion = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PANEL_PRESENTACION);
        panelResumen = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PANEL_RESUMEN);

        botonShop = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.BOTON_SHOP_EN_JUEGO);
        botonCoins = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.BOTON_GET_COINS_JUEGO);

        // The global listener volume persists across scenes, so it is reset to full before
        // AjustarVolumen applies the saved level.
        AudioListener.volume = 1f;
        AjustarVolumen();

        // Waiting music is set to loop here, then MusicManager is asked to fade music in globally
        // over the full duracionFadeMusica.
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = ControladorAudio.ObtenerAudioClip(ControladorAudio.NOMBRES_CLIPS_AUDIO.MUSICA_ESPERANDO_PACIENTE);
        audioSource.loop = true;
        audioSource.Play();

        musicManager = GetComponent<MusicManager>();
        musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);

        fadeGUI = panelGUI.GetComponent<AnimacionFadeGUI>();
        fadePausa = panelPausa.GetComponent<AnimacionFadeGUI>();
        fadeExit = panelExit.GetComponent<AnimacionFadeGUI>();
        fadeResumen = panelResumen.GetComponent<FadeAlphaTweenUI>();
        
        enPausa = false;
        enAnimacion = false;
    }

    public void CambiarVolumen()
    { 
        // Guards against a call that arrives before Start assigns musicManager, which happens only
        // after AjustarVolumen has already set the slider.
        if (musicManager != null)     
        musicManager.CambiarVolumenGlobal(sliderVolumen.value);
    }

    private void AjustarVolumen()
    { 
            // A stored volume sets both the slider and the listener, so a saved 0.4 gives 0.4 for
            // each. Without a stored value, both become 1.
            if (PlayerPrefs.HasKey(claveVolumen)) 
            { 
                sliderVolumen.value = PlayerPrefs.GetFloat(claveVolumen); 
                AudioListener.volume = sliderVolumen.value; 
            } 
            else 
            { 
                sliderVolumen.value = AudioListener.volume = 1f; 
            } 
    }

    void Update()
    {
        // Escape does nothing during the pickup and delivery animations. Otherwise it toggles
        // pause according to enPausa.
        if (Input.GetKeyDown(KeyCode.Escape) && !enAnimacion)
        {
            if (enPausa)            
                PostPausaOff();
            
            else            
                PostPausaOn();
        }
    }

    #region Notificaciones
    public void PostInit()
    {
        Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnInit);
    }
    public void PostPausaOn()
    {
        Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnPausaOn);
    }

    public void PostPausaOff()
    {
        Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnPausaOff);
        // The current volume is saved through MusicManager every time pause is closed.
        musicManager.GuardarVolumen();
    }

    public void PostExitOn()
    {
        Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnExitOn);
    }

    public void PostExitOff()
    {
        Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnExitOff);
    }

    public void PostSalirDelNivel()
    {
        Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnSalirNivel);
        // Loading goes through CargarNivel so the music fades out before the menu screen loads.
        nombreNivelACargar = CadenaMensajes.menu_principal;
        CargarNivel(nombreNivelACargar);
    }

    public void PostReiniciarNivel()
    {
        Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnReiniciarJuego);
        //Recargar el nivel...
        nombreNivelACargar = Application.loadedLevelName;
        // The current scene name falls through to LoadLevel in CargarNivelInvoke, unless it
        // matches one of the special names.
        CargarNivel(nombreNivelACargar);
    }

    public void PostReiniciarAmbulancia()
    {
        // The destination is reset before any listener, including OnReiniciandoAmbulancia here,
        // receives the notification.
        destino.ReinicioAmbulancia();
        Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnReiniciandoAmbulancia);
    }
    #endregion

    #region Respuestas a Eventos
    private void OnInit(Component sender)
    {
        DesactivarPanelExit();
        DesactivarPanelPausa();
        DesactivarPanelResumen();
        AnimacionFadeGUI panelPresentacionAniFade = panelPresentacion.GetComponent<AnimacionFadeGUI>();
        panelPresentacionAniFade.ResetReversa(); //Decendiendo a la posición.
        fadeGUI.Reset(); //PanelGUI sube
        // The presentation panel is destroyed only after its reverse fade has run for its full
        // duration. Invoke takes the method name as a string, so renaming LimpiezaInicial would
        // silently stop the call.
        Invoke("LimpiezaInicial", panelPresentacionAniFade.tiempoDuracion);
    }

    private void LimpiezaInicial()
    {
        Destroy(panelPresentacion);
    }

    private void OnPorMostrarResumenFinalNivel(Component sender)
    {
        panelResumen.SetActive(true);
        fadeResumen.Reset();
        fadeGUI.ResetReversa();
        // Marking the summary as paused makes Escape post pause-off instead of opening the pause
        // panel.
        enPausa = true;
        // The GUI panel is switched off only after its reverse fade finishes.
        Invoke("SacarPanelGUIEnResumenInvoke", fadeGUI.tiempoDuracion);
    }

    private void SacarPanelGUIEnResumenInvoke()
    {
        panelGUI.SetActive(false);
    }

    private void OnPausaOn(Component sender)
    {
        panelPausa.SetActive(true);
        fadePausa.Reset();
        fadeGUI.ResetReversa();
        avisosEnPantalla.Activar(false); //Desaparecer el canvas de notificaciones
        enPausa = true;
    }

    private void OnPausaOff(Component sender)
    {
        fadePausa.ResetReversa();
        fadeGUI.Reset();
        // The pause panel stays active until its reverse fade ends, then DesactivarPanelPausa
        // turns it off.
        Invoke("DesactivarPanelPausa", fadePausa.tiempoDuracion);
        avisosEnPantalla.Activar(true);
        enPausa = false;
    }

    private void OnExitOn(Component sender)
    {
        // The exit confirmation fades in while the pause panel fades out. OnExitOff reverses both,
        // disabling the exit panel after its fade time.
        panelExit.SetActive(true);
        fadeExit.Reset();
        fadePausa.ResetReversa();
    }

    private void OnExitOff(Component sender)
    {
        fadeExit.ResetReversa();
        fadePausa.Reset();
        Invoke("DesactivarPanelExit", fadeExit.tiempoDuracion);
    }

    private void OnReiniciarJuego(Component sender)
    {
        // PostReiniciarNivel, which posts this, reloads the level itself after the music fade.
    }

    private void OnRecogiendoEnfermo(Component sender)
    {
        fadeGUI.ResetReversa();
        // Blocks Escape during the pickup animation and switches to the carrying-patient music.
        // OnEnfermoEnAmbulancia lifts the block.
        enAnimacion = true;

        musicManager.CambiarAudioClip(ControladorAudio.ObtenerAudioClip(ControladorAudio.NOMBRES_CLIPS_AUDIO.MUSICA_LLEVANDO_PACIENTE), true);
    }

    private void OnEnfermoEnAmbulancia(Component sender)
    {
        fadeGUI.Reset();
        enAnimacion = false;
    }

    private void OnLlegoAlHospital(Component sender)
    {
        fadeGUI.ResetReversa();
        // Blocks Escape again and restores the waiting music. The block is lifted when
        // OnDarPuntaje runs OnEnfermoEnAmbulancia.
        enAnimacion = true;

        musicManager.CambiarAudioClip(ControladorAudio.ObtenerAudioClip(ControladorAudio.NOMBRES_CLIPS_AUDIO.MUSICA_ESPERANDO_PACIENTE), true);
    }
    private void OnSeTerminoVidaPaciente(Component sender)
    {
        // Does the same switch as OnReiniciandoAmbulancia below. With no patient aboard, the music
        // is left as it is.
        if (managerAmbulancia.LlevaPaciente)
        {
            musicManager.CambiarAudioClip(ControladorAudio.ObtenerAudioClip(ControladorAudio.NOMBRES_CLIPS_AUDIO.MUSICA_ESPERANDO_PACIENTE), true);
        }
    }
    private void OnReiniciandoAmbulancia(Component sender)
    {
        if (managerAmbulancia.LlevaPaciente)
        {
            musicManager.CambiarAudioClip(ControladorAudio.ObtenerAudioClip(ControladorAudio.NOMBRES_CLIPS_AUDIO.MUSICA_ESPERANDO_PACIENTE), true);
        }  
    }

    private void OnDarPuntaje()
    {
        // Reuses the patient-aboard handler to bring the GUI back and clear enAnimacion after
        // scoring.
        OnEnfermoEnAmbulancia(this);
    }
    private void OnCargandoNuevoNivelJuego(Component sender)
    {
        // Fades the summary panel out as a new level starts loading.
        fadeResumen.ResetReversa();
    }
    
    #endregion

    #region Carga de Niveles
    /// <summary>
    /// Fades the music out over half of duracionFadeMusica and schedules CargarNivelInvoke after
    /// the same delay, which is 1.5 seconds with 3.0. The target is kept in nombreNivelACargar, so
    /// a second call inside that window replaces the first call's target.
    /// </summary>
    public void CargarNivel(string nombreNivel)
    {
        float frecuenciaDeMusica = 2.0f;
        nombreNivelACargar = nombreNivel;
        musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / frecuenciaDeMusica, false);
        //Pasado este tiempo, se carga el nivel. Ir al método invocado.
        Invoke("CargarNivelInvoke", duracionFadeMusica / frecuenciaDeMusica);
    }

    //Importante: Invocado de CargarNivel().
    private void CargarNivelInvoke()
    {
        // Routes by name. nivel_Next loads the next level in sequence, the ad level and the main
        // menu load as screens, and any other name loads as a level. Every route uses the fade
        // transition.
        if (nombreNivelACargar.CompareTo(CadenaMensajes.nivel_Next) == 0)
        {
            SMGameEnvironment.Instance.SceneManager.LoadNextLevel("SMFadeTransition");
        }
        else if (nombreNivelACargar.CompareTo(CadenaMensajes.nivel_AD) == 0)
        {
            SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivelACargar, "SMFadeTransition");
        }
        else if (nombreNivelACargar.CompareTo(CadenaMensajes.menu_principal) == 0)
        {
            SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivelACargar, "SMFadeTransition");
        }
        else
        {
            SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivelACargar, "SMFadeTransition");
        }



    }

    private void DesactivarPanelExit()
    {
        panelExit.SetActive(false);
    }

    private void DesactivarPanelPausa()
    {
        panelPausa.SetActive(false);
    }

    private void DesactivarPanelResumen()
    {
        panelResumen.SetActive(false);
    }

    /// <summary>
    /// Hides the GUI and both buttons, records which level the shop came from, fades the music out
    /// and loads the buy-car screen after half of duracionFadeMusica.
    /// </summary>
    public void CargarShop()
    {
        panelGUI.SetActive(false);
        fadeResumen.ResetReversa();

        float frecuenciaDeMusica = 2.0f;
        nombreNivelACargar = CadenaMensajes.menu_buy_car;

        botonShop.SetActive(false);
        botonCoins.SetActive(false);

        int cantidadDeNiveles = GetComponent<ManagerEnfermos>().GetCantDeNiveles();
        string NivelPadre; 

        // A build index below the level count picks that entry of the scene manager's Levels list.
        // For example, with 5 levels, index 2 stores Levels[2] and index 5 stores nivel_AD.
        if (Application.loadedLevel < cantidadDeNiveles)        
            NivelPadre = SMGameEnvironment.Instance.SceneManager.Levels[Application.loadedLevel];
        
        else
            NivelPadre = CadenaMensajes.nivel_AD; 

        PlayerPrefs.SetString(claveNivelACargar, NivelPadre);
        // Saved at once so the stored value is written before the scene changes.
        PlayerPrefs.Save();


        musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / frecuenciaDeMusica, false);
        
        //Pasado este tiempo, se carga el nivel. Ir al método invocado.
        Invoke("CargarShopInvoke", duracionFadeMusica / frecuenciaDeMusica);
    }

    private void CargarShopInvoke()
    {
        SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivelACargar, "SMFadeTransition");
    }

    public void CargarCoins()
    {
        // Hides the GUI and both buttons, then shows an ad with handlers for finished, skipped and
        // failed outcomes.
        panelGUI.SetActive(false);

        botonShop.SetActive(false);
        botonCoins.SetActive(false);

        UnityAdsHelper.ShowAd(null, handleFinishedad, handleSkippedad, failedAd);
    }

    void handleFinishedad()
    {
        Debug.Log("full ad");

        // A finished ad adds 1000 gold, so 250 becomes 1250. The score status is then saved and
        // PlayerPrefs flushed.
        ScoreManager.Instance.score.totalGold = ScoreManager.Instance.score.totalGold + 1000;
        ScoreManager.Instance.score.saveStatus();
        PlayerPrefs.Save();
    }

    void handleSkippedad()
    {
        Debug.Log("skiped");
    }
    private void failedAd()
    {
        Debug.Log("failed");

    }
    #endregion

}
