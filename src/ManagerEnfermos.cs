using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Manager de los enfermos del nivel: los hace aparecer uno tras otro, cuenta los salvados y los
/// perdidos, y al terminar el nivel muestra el resumen y guarda el progreso.
/// Está en el objeto MANAGER_JUEGO_Y_ESCENA junto a ManagerEscenaJuego y recibe por sus
/// suscripciones OnInit, OnAparecePaciente, OnSeTerminoVidaPaciente, OnDarPuntaje,
/// OnPacienteSalvado y OnReiniciandoAmbulancia; no se suscribe por sí mismo (cada aviso llegaría
/// dos veces).
/// </summary>
public class ManagerEnfermos : MonoBehaviour
{
    #region Campos
    /// <summary>
    /// Tiempo de espera entre un enfermo y el siguiente (opción TIEMPO_ESPERA_SPAWN).
    /// </summary>
    public float tiempoDeEsperaEntreSpawns;
    /// <summary>
    /// Dinero que da cada enfermo entregado en el hospital (opción DINERO_QUE_DA_ENFERMO_SALVADO).
    /// </summary>
    public int dineroQueDaPacienteSalvado;

    /// <summary>
    /// El enfermo que está en el nivel; null mientras no hay ninguno.
    /// </summary>
    public GameObject EnfermoActual { get; private set; }

    private int cantEnfermosEnNivel;
    private int enfermosNecesariosSalvar;
    private float tiempoMinVidaEnfermo;
    private float tiempoMaxVidaEnfermo;
    private List<GameObject> modelosEnfermos = new List<GameObject>();

    private int enfermosSalvados;
    private int enfermosPerdidos;
    private bool juegoGanado;

    //Referencias a componentes.
    private ManagerEscenaJuego managerEscena;
    private ManagerAmbulancia managerAmbulancia;
    private ControladorReloj reloj;
    private List<GameObject> lugaresDeSpawn;
    private Transform puntoLlegadaHospital;
    private Destino destino;

    //Resumen del nivel.
    private Text textoResumen;
    private Slider sliderResumen;
    private GameObject panelEstrellasResumen;
    private Button botonResumen;
    private bool resumenProcesado;

    //Máquina de estados.
    private Estados_Juego estadoActual;
    /// <summary>
    /// Set when a patient is done (saved or lost). The next state is chosen in the next Update and
    /// not inside the handler, so OnJuegoGanado/OnJuegoPerdido and OnPorMostrarResumenFinalNivel are
    /// posted after every listener has handled the notification that ended the patient, whatever
    /// the order of the listeners (e.g. ManagerAvisosEnPantalla would otherwise replace the notice
    /// of the level's end with the patient's death).
    /// </summary>
    private bool terminoEnfermo;
    #endregion

    #region Inits
    /// <summary>
    /// Lee las opciones del nivel y busca las referencias. MARCA_DESTINO se lee aquí porque Destino
    /// la quita de ManagerReferencias 0.1 s después de empezar.
    /// </summary>
    void Start()
    {
        Dictionary<string, string> opciones = ConfigSingleton.Instance.option;

        tiempoDeEsperaEntreSpawns = float.Parse(opciones[ConfigSingleton.TIEMPO_ESPERA_SPAWN]);
        dineroQueDaPacienteSalvado = int.Parse(opciones[ConfigSingleton.DINERO_QUE_DA_ENFERMO_SALVADO]);
        cantEnfermosEnNivel = int.Parse(opciones[ConfigSingleton.CANT_ENFERMOS_EN_NIVEL]);
        enfermosNecesariosSalvar = int.Parse(opciones[ConfigSingleton.ENFERMOS_NECESARIOS_SALVAR]);
        tiempoMinVidaEnfermo = float.Parse(opciones[ConfigSingleton.TIEMPO_MIN_VIDA_ENFERMO]);
        tiempoMaxVidaEnfermo = float.Parse(opciones[ConfigSingleton.TIEMPO_MAX_VIDA_ENFERMO]);

        int cantModelosEnfermos = int.Parse(opciones[ConfigSingleton.CANT_MODELOS_ENFERMOS]);
        for (int i = 0; i < cantModelosEnfermos; i++)
        {
            modelosEnfermos.Add(Resources.Load<GameObject>(opciones[ConfigSingleton.NOMBRE_BASE_OPCION_MODELO + i]));
        }

        managerEscena = GetComponent<ManagerEscenaJuego>();
        managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();
        reloj = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.RELOJ).GetComponent<ControladorReloj>();
        // Every object registered under LUGARES_DE_SPAWN is one place where a patient can appear.
        lugaresDeSpawn = Singleton<ManagerReferencias>.Instance.ObtenerMultiplesReferencias(NombresReferencias.NOMBRES_REFERENCIAS.LUGARES_DE_SPAWN);
        puntoLlegadaHospital = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PUNTO_LLEGADA_HOSPITAL).GetComponent<Transform>();
        destino = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.MARCA_DESTINO).GetComponent<Destino>();

        textoResumen = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.TEXTO_RESUMEN).GetComponent<Text>();
        sliderResumen = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.SLIDER_RESUMEN).GetComponent<Slider>();
        panelEstrellasResumen = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PANEL_ESTRELLAS_RESUMEN);
        botonResumen = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.BOTON_RESUMEN).GetComponent<Button>();

        enfermosSalvados = 0;
        enfermosPerdidos = 0;
        juegoGanado = false;
        resumenProcesado = false;
        terminoEnfermo = false;
    }
    #endregion

    #region Update
    void Update()
    {
        if (terminoEnfermo)
        {
            terminoEnfermo = false;
            SiguienteEnfermo();
        }

        if (estadoActual != null)
        {
            estadoActual.Ejecutar(gameObject);
        }
    }
    #endregion

    #region Máquina de estados
    /// <summary>
    /// Sale del estado actual y entra en el nuevo.
    /// </summary>
    private void CambiarEstado(Estados_Juego nuevoEstado)
    {
        if (estadoActual != null)
        {
            estadoActual.Salir(gameObject);
        }
        estadoActual = nuevoEstado;
        estadoActual.Start(gameObject);
    }

    /// <summary>
    /// Mientras queden enfermos vuelve a la espera; después del último avisa si se ganó o se perdió
    /// el nivel y pasa al resumen.
    /// </summary>
    private void SiguienteEnfermo()
    {
        if (enfermosSalvados + enfermosPerdidos < cantEnfermosEnNivel)
        {
            CambiarEstado(Estado_En_Espera.Instancia);
        }
        else
        {
            juegoGanado = enfermosSalvados >= enfermosNecesariosSalvar;
            if (juegoGanado)
            {
                Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnJuegoGanado);
            }
            else
            {
                Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnJuegoPerdido);
            }
            CambiarEstado(Estado_Por_Mostrar_Resumen_Nivel.Instancia);
        }
    }

    /// <summary>
    /// Quita el enfermo actual del nivel. Destroy surte efecto al final del cuadro, así que los
    /// demás receptores del mismo aviso todavía lo encuentran.
    /// </summary>
    private void QuitarEnfermoActual()
    {
        Destroy(EnfermoActual);
        EnfermoActual = null;
    }

    /// <summary>
    /// Cuenta un enfermo perdido y lo quita.
    /// </summary>
    private void PerderEnfermo()
    {
        enfermosPerdidos++;
        QuitarEnfermoActual();
        terminoEnfermo = true;
    }
    #endregion

    #region Respuestas a Eventos
    private void OnInit(Component sender)
    {
        CambiarEstado(Estado_En_Espera.Instancia);
    }

    /// <summary>
    /// Posteado por Estado_En_Espera: aparece un enfermo en un lugar al azar, con un tiempo de vida
    /// al azar, y la marca de destino se pone en la llegada del hospital.
    /// </summary>
    private void OnAparecePaciente(Component sender)
    {
        GameObject modelo = modelosEnfermos[Random.Range(0, modelosEnfermos.Count)];
        Transform lugar = lugaresDeSpawn[Random.Range(0, lugaresDeSpawn.Count)].transform;

        EnfermoActual = Instantiate(modelo) as GameObject;
        EnfermoActual.transform.position = lugar.position;
        EnfermoActual.transform.rotation = lugar.rotation;

        reloj.TiempoVida = Random.Range(tiempoMinVidaEnfermo, tiempoMaxVidaEnfermo);

        destino.SetPosicionDestino(puntoLlegadaHospital);

        CambiarEstado(Estado_Aparecio_Paciente.Instancia);
    }

    /// <summary>
    /// El enfermo entregado llegó a la puerta del hospital. Quitarlo hace que Enfermo deje de
    /// postear OnDarPuntaje en cada cuadro, así la entrega paga una sola vez. Se cuenta como salvado
    /// con OnPacienteSalvado, que ManagerAmbulancia postea después.
    /// </summary>
    private void OnDarPuntaje(Component sender)
    {
        QuitarEnfermoActual();
    }

    private void OnPacienteSalvado(Component sender)
    {
        enfermosSalvados++;
        terminoEnfermo = true;
    }

    private void OnSeTerminoVidaPaciente(Component sender)
    {
        PerderEnfermo();
    }

    /// <summary>
    /// Reiniciar la ambulancia llevando al enfermo lo pierde: ControladorReloj y ManagerAmbulancia
    /// terminan su vida con llamadas directas, sin postear OnSeTerminoVidaPaciente. LlevaPaciente
    /// sigue en true 0.2 s después de perder al enfermo, por eso se mira también que haya uno.
    /// </summary>
    private void OnReiniciandoAmbulancia(Component sender)
    {
        if (managerAmbulancia.LlevaPaciente && EnfermoActual != null)
        {
            PerderEnfermo();
        }
    }
    #endregion

    #region Resumen del nivel
    /// <summary>
    /// Llamado en cada cuadro por Estado_Por_Mostrar_Resumen_Nivel; llena el resumen una sola vez y
    /// guarda el progreso del nivel.
    /// </summary>
    public void ProcesarResumenNivel()
    {
        if (resumenProcesado)
        {
            return;
        }
        resumenProcesado = true;

        textoResumen.text = enfermosSalvados.ToString() + " / " + cantEnfermosEnNivel.ToString();
        sliderResumen.value = (float)enfermosSalvados / cantEnfermosEnNivel;

        int cantEstrellas = 0;
        if (juegoGanado)
        {
            cantEstrellas = 3 * enfermosSalvados / cantEnfermosEnNivel;
        }
        Transform estrellas = panelEstrellasResumen.transform;
        for (int i = 0; i < estrellas.childCount; i++)
        {
            estrellas.GetChild(i).gameObject.SetActive(i < cantEstrellas);
        }

        // Levels are numbered from 1 in their scene-manager order, as ManagerNiveles reads them.
        int nroNivel = System.Array.IndexOf(SMGameEnvironment.Instance.SceneManager.Levels, Application.loadedLevelName) + 1;
        if (juegoGanado)
        {
            PlayerPrefs.SetInt(CadenaMensajes.clave_NivelSuperado + nroNivel.ToString(), 1);
        }
        if (cantEstrellas > PlayerPrefs.GetInt(CadenaMensajes.clave_CantEstrellas + nroNivel.ToString()))
        {
            PlayerPrefs.SetInt(CadenaMensajes.clave_CantEstrellas + nroNivel.ToString(), cantEstrellas);
        }
        PlayerPrefs.Save();

        if (juegoGanado)
        {
            botonResumen.onClick.AddListener(() =>
            {
                Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnCargandoNuevoNivelJuego);
                managerEscena.CargarNivel(CadenaMensajes.nivel_Next);
            });
        }
        else
        {
            botonResumen.onClick.AddListener(() => { managerEscena.PostReiniciarNivel(); });
        }
    }

    /// <summary>
    /// Cantidad de niveles del juego.
    /// </summary>
    public int GetCantDeNiveles()
    {
        return BuyCarSingleton.Instance.CantNiveles;
    }
    #endregion
}
