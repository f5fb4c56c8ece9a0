using UnityEngine;
using CMLib.Animation;
/// <summary>
/// Clase que maneja la seleccion de nivel en el menu
/// </summary>
public class ManagerSeleccionNivel : MonoBehaviour 
{
	/// <summary>
	/// Etapas del menu de seleccion de nivel
	/// </summary>
	private enum ETAPA_MENU_SELECCION
	{
		SELECCION_DE_NIVEL,
		CARGANDO_NUEVO_NIVEL,
		CARGANDO_MENU_PRINCIPAL,
		SALIENDO,
		FINAL
	}
    #region Atributos
    /// <summary>
    /// Es el nombre del nivel que se debe cargar.
    /// </summary>
    private string nombreNivel;
	/// <summary>
	/// Etapa actual del menu
	/// </summary>
	private ETAPA_MENU_SELECCION etapa;
    /// <summary>
    /// Objeto que maneja el volumen del nivel.
    /// </summary>
    private MusicManager musicManager;
    /// <summary>
    /// Duracion del fade
    /// </summary>
    public float duracionFadeMusica = 2.0f;
    /// <summary>
    /// Referencia a la animacion de la seleccion de nivel
    /// </summary>
    private AnimacionFadeGUI fadeSeleccionNivel;
    /// <summary>
    /// Consigue la clave del volumen
    /// </summary>
    private readonly string claveVolumen = CadenaMensajes.clave_volumen;

    /// <summary>
    /// Clave del  que se debe cargar
    /// </summary>
    private readonly string claveNivelACargar = CadenaMensajes.clave_nivel_a_cargar;
    #endregion


    #region Unity
    /// <summary>
    /// Asegura que no hayan luces de ambiente
    /// </summary>
    void Awake()
    {
        // Ambient light is cleared on entry to this menu.
        RenderSettings.ambientLight = new Color(0, 0, 0, 0);
    }

    /// <summary>
    /// Obtiene las referencias al juego
    /// </summary>
    void Start()
    {
        // Referencia al manager de la musica
        musicManager = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManager>();

        // Asigna o crea un sistena de volumen almacenado
        if (PlayerPrefs.HasKey(claveVolumen))
        {
            AudioListener.volume = PlayerPrefs.GetFloat(claveVolumen);
        }
        else
        {
            AudioListener.volume = 1;
        }
        musicManager.CambiarVolumenGlobal(AudioListener.volume);

        // Referencia a la animacion del GUI
        GameObject go = GameObject.FindGameObjectWithTag("MenuSeleccionNivel");
        fadeSeleccionNivel = go.GetComponent<AnimacionFadeGUI>();

        // Ejecuta el fade-in de la musica
        musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);

		// Escape is only listened for in this stage; any other stage ignores it.
		etapa = ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL;
    }
    #endregion
    // Update is called once per frame
    /// <summary>
    /// Chequea si se presiono la tecla de escape
    /// </summary>
    void Update()
    {
        // GetKeyUp, unlike the KeyDown used in the other menus, fires once, on release.
        if (etapa == ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL && Input.GetKeyUp(KeyCode.Escape))
            MostrarMenuDeSalida();
    }

    #region Metodos publicos
    /// <summary>
    /// Carga el menu 
    /// </summary>
    public void MostrarMenuDeSalida()
    {
        nombreNivel = "MenuPrincipal";
		// The main menu is loaded through the same fade-and-load path used for levels.
		CambiarEstado(ETAPA_MENU_SELECCION.CARGANDO_MENU_PRINCIPAL);
    }

    /// <summary>
	/// Sale del juego
	/// </summary>
	public void SalirDelJuego()
	{
		CambiarEstado(ETAPA_MENU_SELECCION.SALIENDO);
	}

	/// <summary>
	/// Cambia la etapa del menu y ejecuta la accion correspondiente
	/// </summary>
	/// <param name="nuevaEtapa">Etapa a la que se pasa</param>
	private void CambiarEstado ( ETAPA_MENU_SELECCION nuevaEtapa )
	{
		// In the loading cases the helper sets etapa to FINAL, but the line after this switch
		// overwrites it with nuevaEtapa; either way Escape stays ignored.
		switch(nuevaEtapa)
		{
		case ETAPA_MENU_SELECCION.SALIENDO:
			Application.Quit();
			break;
		case ETAPA_MENU_SELECCION.CARGANDO_NUEVO_NIVEL:
			PrepararCargaDeNuevoNivel();
			// Even a level choice loads a screen: nombreNivel holds the shop scene, and the level
			// name travels through PlayerPrefs.
			Invoke("CargarScreen", duracionFadeMusica/3.5f);
        	break;
		case ETAPA_MENU_SELECCION.CARGANDO_MENU_PRINCIPAL:
			PrepararCargaDeNuevoNivel();
            Invoke("CargarScreen", duracionFadeMusica / 3.5f);
			break;
		}
		etapa = nuevaEtapa;
	}

	/// <summary>
	/// Apaga la musica y ejecuta la animacion de salida del menu
	/// </summary>
	private void PrepararCargaDeNuevoNivel()
	{
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3.0f, false);
		fadeSeleccionNivel.ResetReversa();
		etapa = ETAPA_MENU_SELECCION.FINAL;
	}

	/// <summary>
	/// Carga el nivel
	/// </summary>
	public void CargarNivel(string nombreNivelACargar)
	{
		// Picking a level goes through the car shop first, which reads the stored name to know
		// what Play should load.
		nombreNivel = CadenaMensajes.menu_buy_car;
		PlayerPrefs.SetString(claveNivelACargar, nombreNivelACargar);
		// Saved before the scene changes, so the shop's Start can read it.
		PlayerPrefs.Save();
		CambiarEstado(ETAPA_MENU_SELECCION.CARGANDO_NUEVO_NIVEL);
	}

	/// <summary>
	/// Metodo que carga un nuevo level
	/// </summary>
	private void CargarLevel()
	{
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
	}

	/// <summary>
	/// Metodo que carga un  nuevo Screen
	/// </summary>
	private void CargarScreen()
	{
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
	}

	/// <summary>
	/// Carga el nivel sin necesidad de animacion.
	/// </summary>
	private void CargarNivelSinAnimacion()
	{
		Application.LoadLevel(nombreNivel);
	}
    #endregion
}
