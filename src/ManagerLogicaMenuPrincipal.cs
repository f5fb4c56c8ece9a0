using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Clase encargada de manejar la logica del menu principal
/// </summary>
public class ManagerLogicaMenuPrincipal : MonoBehaviour
{
    #region Atributos
    /// <summary>
    /// Es el nombre del nivel que se debe cargar.
    /// </summary>
	private string nombreNivel ;
    /// <summary>
    /// Manager del sonido
    /// </summary>
    public MusicManager musicManager;
    /// <summary>
    /// Slider del volumen
    /// </summary>
    public Slider sliderVolumen;
    /// <summary>
    /// Duracion del fade
    /// </summary>
    public float duracionFadeMusica = 2.0f;
    /// <summary>
    /// Manager de las animaciones
    /// </summary>
    private ManagerAnimacionesMenuPrincipal anim;
    /// <summary>
    /// Clave del volumen para acceder al PlayerPrefs
    /// </summary>
    private readonly string claveVolumen = CadenaMensajes.clave_volumen;
    /// <summary>
    /// Clave del nivel que se debe cargar
    /// </summary>
    private readonly string claveNivelACargar = CadenaMensajes.clave_nivel_a_cargar;
    /// <summary>
    /// Booleano que indica si estamos en otra pantalla
    /// </summary>
    private bool enPausa;
    #endregion

    #region Unity

    /// <summary>
    /// Se llama cuando se carga el programa
    /// </summary>
    void Awake()
    {
        // Carga los valores del juego
        BuyCarSingleton.Instance.CargarValores();
        // Pone la opcion de config
        gameObject.AddComponent("Config");
        // Asegura que no hay luz ambiente
        RenderSettings.ambientLight = new Color(0, 0, 0, 0);
    }

    /// <summary>
    /// Se llama una vez. Se usa para prender la musica y poner el volumen.
    /// </summary>
    void Start()
    {
        // Asigna o crea un sistena de volumen almacenado
        if (PlayerPrefs.HasKey(claveVolumen))
        {
            // A stored volume sets the slider; without one, both the listener and the slider start
            // at 1.
            sliderVolumen.value = PlayerPrefs.GetFloat(claveVolumen);
        }
        else
        {
            sliderVolumen.value = AudioListener.volume = 1;
        }
        // The music manager takes the slider value, so the slider and the audio agree from the
        // first frame.
        musicManager.CambiarVolumenGlobal(sliderVolumen.value);
        // Ejecuta un fade in de la musica
        musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica , true);

        // Obtiene el componente de los menues
		anim = GetComponent<ManagerAnimacionesMenuPrincipal>();

    }

    /// <summary>
    /// Vemos si se presiono escape y cambiamos el menu correpondiente en tal caso
    /// </summary>
    void Update()
    {
        // Escape toggles the exit window; enPausa records whether it is showing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (enPausa)
                OcultarExit();
            else
                MostrarExit();
        }
    }
    #endregion

    #region Metodos publicos
    /// <summary>
    /// Sale del menu de settings a la pantalla principal
    /// </summary>
    public void SalirDePausa()
    {
		// The volume is stored when settings close, so slider changes survive a restart.
		musicManager.GuardarVolumen ();
        anim.FadeMenuIn();
        anim.FadeSettingsOut();
    }

    /// <summary>
    /// Carga el menu de seleccion de nivel
    /// </summary>
	public void CargarNivel()
	{
        musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/3.0f, false);
	    // This scene name is written inline here, not taken from CadenaMensajes like the others.
	    nombreNivel = "LevelSelect";
	    // The screen loads at once, with no Invoke delay, so the music fade-out and menu fade
	    // overlap the transition.
	    CargarScreen();
        anim.FadeMenuOut();
	}

    /// <summary>
    /// Cambia el volumen global segun el slider
    /// </summary>
    public void CambiarVolumen()
    {
        musicManager.CambiarVolumenGlobal(sliderVolumen.value);
    }

    /// <summary>
    /// Guarda los valores del volumen
    /// </summary>
    public void GuardarVolumen()
    {
        musicManager.GuardarVolumen();
    }

    /// <summary>
    /// Selecciona salir del juego y corta la musica
    /// </summary>
    public void Salir()
    {
        // The quit is delayed by the same third of duracionFadeMusica as the fade, so the music
        // can fade before the app closes.
        PlayMusicFadeOut();
        anim.FadeExitOut();
        anim.FadeMenuSALIRJUEGO();
        Invoke("Quit", duracionFadeMusica / 3.0f);
    }
    /// <summary>
    /// Quita la aplicacion
    /// </summary>
    private void Quit()
    {
        // The volume is saved right before quitting, so it survives even if settings were never
        // closed.
        musicManager.GuardarVolumen();
        Application.Quit();
    }

    /// <summary>
    /// Muestra la animacion de la ventana de exit
    /// </summary>
    public void MostrarExit()
    {        
		anim.FadeMenuOut ();
		anim.FadeExitIn ();
        enPausa = true;
    }

    /// <summary>
    /// Oculta la animacion de la ventana de exit
    /// </summary>
    public void OcultarExit()
    {
        anim.FadeMenuIn();
        anim.FadeExitOut();
        enPausa = false;
    }
    /// <summary>
    /// Muestra la animacion de la ventana de settings
    /// </summary>
    public void MostrarSettings()
    {
		anim.FadeMenuOut ();
		anim.FadeSettingsIn ();
    }
    /// <summary>
    /// Apaga la musica global.
    /// </summary>
	public void PlayMusicFadeOut()
	{
        musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3.0f, false);
	}
    #endregion

    #region Metodos privados
    /// <summary>
    /// Metodo que carga un  nuevo Screen
    /// </summary>
    private void CargarScreen()
    {
        // Every scene change stores the volume first, so the next scene reads the current value.
        musicManager.GuardarVolumen();
        SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
    }

    /// <summary>
    /// Metodo que carga un nuevo level
    /// </summary>
    private void CargarLevel()
    {
        musicManager.GuardarVolumen();
        SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
    }

    /// <summary>
    /// Carga el nivel sin necesidad de animacion.
    /// </summary>
    private void CargarNivelSinAnimacion()
    {
        musicManager.GuardarVolumen();
        Application.LoadLevel(nombreNivel);
    }
    #endregion

    #region Metodos públicos
    /// <summary>
    /// Carga el menu de la tienda.
    /// </summary>
	public void CargarShop()
	{
		anim.FadeMenuOut();
		enPausa = true;
		// The current scene name is stored so the shop can tell it was opened from this menu and
		// hide its Play button.
		PlayerPrefs.SetString(claveNivelACargar , Application.loadedLevelName);
		PlayerPrefs.Save();

		musicManager.PlayMusicaConFadeOutGlobal (duracionFadeMusica / 3.0f, false);
		nombreNivel = CadenaMensajes.menu_buy_car;

		// Loading waits for the music fade, about 0.67 s with the default 2.0.
		Invoke ("CargarScreen",duracionFadeMusica/3.0f);
	}
    #endregion
  
}
