using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Escenas de los menus: lo que tendria cada escena en el editor de Unity para sus scripts.
/// </summary>
static class Menus
{
    /// <summary>
    /// Menu principal: jugar, tienda, ajustes (volumen) y la ventana de salida.
    /// ManagerLogicaMenuPrincipal agrega el Config de la escena en su Awake.
    /// </summary>
    public static void MenuPrincipal()
    {
        Camara();
        MusicManager musica = Musica();
        SonidoClic();

        GameObject manager = Construir.Objeto("ManagerMenuPrincipal");
        ManagerLogicaMenuPrincipal logica = manager.AddComponent<ManagerLogicaMenuPrincipal>();
        ManagerAnimacionesMenuPrincipal animaciones = manager.AddComponent<ManagerAnimacionesMenuPrincipal>();
        logica.musicManager = musica;

        GameObject canvas = Construir.Objeto("Canvas");

        GameObject menu = Construir.Panel("PanelMenu", canvas, 0.5f);
        Construir.Texto("Titulo", menu, "Main Menu");
        BotonMenu("Jugar", menu, "Play", logica.CargarNivel);
        BotonMenu("Tienda", menu, "Shop", logica.CargarShop);
        BotonMenu("Ajustes", menu, "Settings", logica.MostrarSettings);
        BotonMenu("Salir", menu, "Exit", logica.MostrarExit);

        GameObject ajustes = Construir.Panel("PanelAjustes", canvas, 0.5f);
        Construir.Texto("Titulo", ajustes, "Volume");
        Slider volumen = Construir.Deslizador("Volumen", ajustes, valor => logica.CambiarVolumen());
        volumen.gameObject.AddComponent<EventTrigger>().alSoltar.AddListener(logica.GuardarVolumen);
        BotonMenu("Volver", ajustes, "Back", logica.SalirDePausa);
        logica.sliderVolumen = volumen;

        GameObject salir = Construir.Panel("PanelSalir", canvas, 0.5f);
        Construir.Texto("Titulo", salir, "Quit the game?");
        BotonMenu("SalirSi", salir, "Yes", logica.Salir);
        BotonMenu("SalirNo", salir, "No", logica.OcultarExit);

        animaciones.menu = menu.GetComponent<AnimacionFadeGUI>();
        animaciones.settings = ajustes.GetComponent<AnimacionFadeGUI>();
        animaciones.exit = salir.GetComponent<AnimacionFadeGUI>();
    }

    /// <summary>
    /// Seleccion de nivel: un boton por nivel (va a la tienda con ese nivel) y uno de candado por nivel.
    /// </summary>
    public static void LevelSelect()
    {
        Camara();
        Musica();
        SonidoClic();

        GameObject manager = Construir.Objeto("ManagerSeleccionNivel");
        ManagerSeleccionNivel seleccion = manager.AddComponent<ManagerSeleccionNivel>();
        ManagerNiveles niveles = manager.AddComponent<ManagerNiveles>();

        GameObject canvas = Construir.Objeto("Canvas");

        GameObject menu = Construir.Panel("MenuSeleccionNivel", canvas, 0.5f);
        menu.tag = "MenuSeleccionNivel";
        Construir.Texto("Titulo", menu, "Select a level");
        BotonMenu("Nivel1", menu, "Level 1", () => seleccion.CargarNivel("Nivel1"));
        BotonMenu("Candado1", menu, "Unlock 1", () => niveles.PuedeDesbloquearNivel(1));
        BotonMenu("Nivel2", menu, "Level 2", () => seleccion.CargarNivel("Nivel2"));
        BotonMenu("Candado2", menu, "Unlock 2", () => niveles.PuedeDesbloquearNivel(2));
        BotonMenu("Volver", menu, "Back", seleccion.MostrarMenuDeSalida);
        BotonMenu("Salir", menu, "Quit", seleccion.SalirDelJuego);

        niveles.avisos = Aviso(canvas);
    }

    /// <summary>
    /// Tienda: los modelos de los taxis que entran y salen, un boton por taxi, las monedas, Play, Back y el
    /// anuncio que da monedas.
    /// </summary>
    public static void BuyCar()
    {
        Camara();
        Musica();
        SonidoClic();

        GameObject manager = Construir.Objeto("ManagerBuyCar");
        ManagerBuyCar buyCar = manager.AddComponent<ManagerBuyCar>();

        GameObject modelos = Construir.Referencia(Construir.Objeto("ModelosTaxis"), NombresReferencias.NOMBRES_REFERENCIAS.MANAGER_MODELOS_TAXIS);
        modelos.AddComponent<TaxiBuyManager>();
        TaxiModelo("Taxi0", modelos);
        TaxiModelo("Taxi1", modelos);
        TaxiModelo("Taxi2", modelos);

        GameObject canvas = Construir.Objeto("Canvas");

        GameObject menu = Construir.Panel("MenuBuyCar", canvas, 0.5f);
        menu.tag = "MenuBuyCar";
        Construir.Texto("Titulo", menu, "Shop");
        BotonTaxi("Taxi0", menu, "Car 1");
        BotonTaxi("Taxi1", menu, "Car 2");
        BotonTaxi("Taxi2", menu, "Car 3");
        Construir.Referencia(BotonMenu("Jugar", menu, "Play", buyCar.CargarNivelJuego).gameObject, NombresReferencias.NOMBRES_REFERENCIAS.BOTON_PLAY_EN_BUY_CAR);
        BotonMenu("Volver", menu, "Back", buyCar.VolverAlMenuPrincipal);
        BotonMenu("Anuncio", menu, "Free coins", buyCar.ShowADS);

        Construir.Texto("TituloMonedas", menu, "Coins");
        Construir.Referencia(Construir.Texto("TotalMonedas", menu, "0").gameObject, NombresReferencias.NOMBRES_REFERENCIAS.TOTAL_MONEY);
        GameObject puntaje = Construir.Referencia(Construir.Texto("Puntaje", menu, "0").gameObject, NombresReferencias.NOMBRES_REFERENCIAS.PUNTAJE_BUY_CAR);
        puntaje.AddComponent<AudioSource>();
        puntaje.AddComponent<PuntajeBuyCar>();
        GameObject imagenMonedas = Construir.Referencia(Construir.Objeto("ImagenMonedas", menu), NombresReferencias.NOMBRES_REFERENCIAS.IMAGEN_ANIMACION_PUNTAJE);
        imagenMonedas.AddComponent<Image>();
        imagenMonedas.AddComponent<Animator>();

        Aviso(canvas);
    }

    /// <summary>
    /// Pantalla del anuncio: solo una camara.
    /// </summary>
    public static void NivelAD()
    {
        Camara();
    }

    private static void Camara()
    {
        GameObject camara = Construir.Objeto("Main Camera");
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
    }

    /// <summary>
    /// La musica de la escena, con su fundido de volumen global.
    /// </summary>
    private static MusicManager Musica()
    {
        GameObject musica = Construir.Objeto("MusicManager");
        musica.tag = "MusicManager";
        AudioSource audioSource = musica.AddComponent<AudioSource>();
        audioSource.loop = true;
        audioSource.playOnAwake = false;
        musica.AddComponent<fade_volumen_global>();
        return musica.AddComponent<MusicManager>();
    }

    /// <summary>
    /// El sonido que hacen los botones con SoundClickButton.
    /// </summary>
    private static void SonidoClic()
    {
        Construir.Objeto("SonidoClic").AddComponent<ManagerSoundClick>();
    }

    /// <summary>
    /// Boton con su texto y el sonido de clic.
    /// </summary>
    private static Button BotonMenu(string nombre, GameObject padre, string etiqueta, System.Action alClic)
    {
        Button boton = Construir.Boton(nombre, padre, alClic);
        Construir.Texto("Etiqueta", boton.gameObject, etiqueta);
        boton.gameObject.AddComponent<SoundClickButton>();
        return boton;
    }

    /// <summary>
    /// Boton de un taxi de la tienda. ControlBuyCar busca sus hijos por tag y pone su propio onClick; el
    /// nombre del boton es el del taxi.
    /// </summary>
    private static void BotonTaxi(string nombre, GameObject padre, string etiqueta)
    {
        Button boton = BotonMenu(nombre, padre, etiqueta, null);
        boton.gameObject.tag = CadenaMensajes.tag_botones_taxi;
        boton.gameObject.AddComponent<ControlBuyCar>();
        Construir.Texto("TextoBuy", boton.gameObject, "Buy").gameObject.tag = CadenaMensajes.tag_texto_buy;
        Construir.Texto("TextoPrecio", boton.gameObject).gameObject.tag = CadenaMensajes.tag_texto_precio;
        GameObject moneda = Construir.Objeto("Moneda", boton.gameObject);
        moneda.tag = CadenaMensajes.tag_buy_car;
        moneda.AddComponent<Image>();
        GameObject resaltado = Construir.Objeto("Resaltado", boton.gameObject);
        resaltado.tag = CadenaMensajes.tag_imagen_resaltado;
        resaltado.AddComponent<Image>();
    }

    /// <summary>
    /// Modelo de un taxi en la tienda: su Animator mueve el auto (el primero que encuentra
    /// ControlAnimacionTaxiBuyCar) y cada rueda tiene el suyo.
    /// </summary>
    private static void TaxiModelo(string nombre, GameObject padre)
    {
        GameObject taxi = Construir.Referencia(Construir.Objeto(nombre, padre), NombresReferencias.NOMBRES_REFERENCIAS.TAXI_BUY_CAR);
        taxi.AddComponent<Animator>();
        taxi.AddComponent<ControlAnimacionTaxiBuyCar>();
        Construir.Objeto("RuedaDelanteraIzq", taxi).AddComponent<Animator>();
        Construir.Objeto("RuedaDelanteraDer", taxi).AddComponent<Animator>();
        Construir.Objeto("RuedaTraseraIzq", taxi).AddComponent<Animator>();
        Construir.Objeto("RuedaTraseraDer", taxi).AddComponent<Animator>();
    }

    /// <summary>
    /// El aviso en pantalla (AVISO_EN_PANTALLA) con el Text donde ManagerAvisosJuego escribe.
    /// </summary>
    private static ManagerAvisosJuego Aviso(GameObject padre)
    {
        GameObject aviso = Construir.Referencia(Construir.Objeto("Aviso", padre), NombresReferencias.NOMBRES_REFERENCIAS.AVISO_EN_PANTALLA);
        Construir.Texto("TextoAviso", aviso);
        aviso.AddComponent<AnimacionFadeGUI>();
        return aviso.AddComponent<ManagerAvisosJuego>();
    }
}
