using UnityEngine;
using UnityEngine.UI;
using CMLib.Animation;

/// <summary>
/// Clase que maneja el menu de compra de autos
/// </summary>
public class ManagerBuyCar : MonoBehaviour
{
    #region Atributos
    /// <summary>
    /// Es el nombre del nivel que se debe cargar.
    /// </summary>
	private string nombreNivel;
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
    /// Clave de donde tiene que ir al presionar el boton back
    /// </summary>
    private readonly string claveNivelACargar = CadenaMensajes.clave_nivel_a_cargar;

    /// <summary>
    /// Nombre del nivel al que debe ir si le da back.
    /// </summary>
    private string nombreNivelACargar = string.Empty;

    /// <summary>
    /// Indica si salio del menu o no
    /// </summary>
    private bool enPausa;
    #endregion


    #region Unity
    /// <summary>
    /// Asegura que no hayan luces de ambiente
    /// </summary>
    void Awake()
    {
        RenderSettings.ambientLight = new Color(0, 0, 0, 0);
    }

    /// <summary>
    /// Obtiene las referencias al juego
    /// </summary>
    void Start()
    {
        // Referencia al manager de la musica
        musicManager = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManager>();
        // The gold label is looked up once here and rewritten from the score every frame in
        // Update.
        _score = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.TOTAL_MONEY).GetComponent<Text>();
        // Asigna o crea un sistena de volumen almacenado
        if (PlayerPrefs.HasKey(claveVolumen))
        {
            // A stored volume wins; without one the listener starts at full volume, 1.
            AudioListener.volume = PlayerPrefs.GetFloat(claveVolumen);
        }
        else
        {
            AudioListener.volume = 1;
        }
        // The music manager is given the same value the listener now holds, so both start in step.
        musicManager.CambiarVolumenGlobal(AudioListener.volume);

        // Referencia a la animacion del GUI
        GameObject go = GameObject.FindGameObjectWithTag("MenuBuyCar");
        fadeSeleccionNivel = go.GetComponent<AnimacionFadeGUI>();

        // Ejecuta el fade-in de la musica
        musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);

        // Cleared on every entry so the first Escape press is honoured and later ones are ignored.
        enPausa = false;

        // Without a stored target, Play goes to the first level.
        if (PlayerPrefs.HasKey(claveNivelACargar) == true)
        {
            nombreNivelACargar = PlayerPrefs.GetString(claveNivelACargar);
        }
        else
        {
            nombreNivelACargar = CadenaMensajes.nombre_primer_nivel;
        }

        // GetString returns an empty string when the key is missing, which matches neither check
        // below, so the Play button stays visible.
        string nivelACargarAhora = PlayerPrefs.GetString(claveNivelACargar);

        // Arriving from the main menu or the ad scene means there is no level to play, so Play is
        // hidden and Back returns to where the player came from.
        if (nivelACargarAhora.CompareTo(CadenaMensajes.menu_principal) == 0 || nivelACargarAhora.CompareTo(CadenaMensajes.nivel_AD) == 0)
        {
            GameObject botonPlay = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.BOTON_PLAY_EN_BUY_CAR);
            botonPlay.SetActive(false);
            if (nivelACargarAhora.CompareTo(CadenaMensajes.nivel_AD) == 0)
                cargarEscenaAD = true;
            // The key is consumed so a later visit does not reuse this origin.
            PlayerPrefs.DeleteKey(claveNivelACargar);
            PlayerPrefs.Save();
        }
    }
    #endregion

    // Update is called once per frame
    /// <summary>
    /// Chequea si se presiono la tecla de escape
    /// </summary>
    void Update()
    {
        //Actualizo el money
        _score.text = (Singleton<ScoreManager>.Instance.score.totalGold.ToString());

        // enPausa makes the exit run once; repeated Escape presses would otherwise stack fades and
        // scene loads.
        if (Input.GetKeyDown(KeyCode.Escape) && !enPausa)
        {
            enPausa = true;
            VolverAlMenuPrincipal();
        }
    }
    private Text _score;


    private bool cargarEscenaAD;
    #region Metodos publicos
    /// <summary>
    /// Carga el menu 
    /// </summary>
    public void VolverAlMenuPrincipal()
    {
        // Ejecuta animacion de ambos menues y carga el menu principal con una animacion.
        fadeSeleccionNivel.ResetReversa();
        // The scene load below waits as long as this fade, a third of duracionFadeMusica: with the
        // default 2.0 that is about 0.67 s.
        musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3.0f, false);
		// cargarEscenaAD is set only in Start, when the player came from the ad scene.
		if(cargarEscenaAD)
			nombreNivel = CadenaMensajes.nivel_AD;
		else		
			nombreNivel = CadenaMensajes.menu_principal;
        // Invoke looks the method up by name, so renaming CargarScreen silently breaks this call.
        Invoke("CargarScreen", duracionFadeMusica / 3.0f);
    }

    /// <summary>
    /// Carga el scene de acuerdo al nombre del boton
    /// </summary>
    public void CargarNivelJuego()
    {
        fadeSeleccionNivel.ResetReversa();
        musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/3.0f, false);
		// The first level has its own loader; every other name goes through LoadLevel.
		nombreNivel = nombreNivelACargar;
        //Cargo el primer nivel con el loading level
        if (nombreNivel.CompareTo(CadenaMensajes.nombre_primer_nivel) == 0)
            Invoke("CargarPrimerNivel", duracionFadeMusica / 3.0f);
        else
            Invoke("CargarLevel", duracionFadeMusica / 3.0f);
    }
    /// <summary>
    /// Metodo que carga un  nuevo Screen
    /// </summary>
    private void CargarScreen()
    {
        SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
    }

    /// <summary>
    /// Metodo que carga un nuevo level
    /// </summary>
    private void CargarLevel()
    {
        SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
    }

    /// <summary>
    /// Carga el primer nivel.
    /// </summary>
    private void CargarPrimerNivel()
    {
        SMGameEnvironment.Instance.SceneManager.LoadFirstLevel("SMFadeTransition");
    }
    #endregion

    /// <summary>
    /// Only the finished callback pays out; a skip or a failure only logs.
    /// </summary>
    public void ShowADS()
    {
        UnityAdsHelper.ShowAd(null, handleFinishedad, handleSkippedad, failedAd);
    }

    private void handleFinishedad()
    {
        Debug.Log("full ad");
        // Each fully watched ad adds 1000 gold to the shared score.
        Singleton<ScoreManager>.Instance.score.totalGold += 1000;
        Singleton<ScoreManager>.Instance.score.saveStatus();
        PlayerPrefs.Save();
    }

    private void handleSkippedad()
    {
        Debug.Log("skiped");
    }

    private void failedAd()
    {
        Debug.Log("failed");
    }

}
