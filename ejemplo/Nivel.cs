using UnityEngine;
using UnityEngine.UI;
//Dentro de Nivel el nombre Construir es su metodo; las piezas se nombran con este alias.
using Piezas = Construir;

/// <summary>
/// Escena de un nivel (Nivel1 y Nivel2 son iguales; cada una lee su XML): lo que tendria la escena en el
/// editor de Unity para sus scripts. Los objetos se crean en el orden en que deben correr sus Awake: primero
/// Config (las opciones del nivel), despues el audio, el manager y el vehiculo.
/// Lugares (x, z): vehiculo en (0, 20); enfermos en (60, -60), (-60, 60) y (150, -120); hospital en (100, 100)
/// con la llegada (y la marca de destino cuando hay enfermo) en (100, 80); agua en (-150, -150) y su fondo
/// 15 m mas abajo; las afueras en (3000, 3000), lejos de toda la ciudad.
/// </summary>
static class Nivel
{
    public static void Construir()
    {
        Piezas.Objeto("Config").AddComponent<Config>();

        GameObject audio = Piezas.Objeto("Audio");
        audio.AddComponent<ControladorAudio>();
        audio.AddComponent<AudioOneShot>();
        audio.AddComponent<ManagerSoundClick>();

        GameObject manager = Piezas.Referencia(Piezas.Objeto("ManagerJuego"), NombresReferencias.NOMBRES_REFERENCIAS.MANAGER_JUEGO_Y_ESCENA);
        manager.tag = "MusicManager";
        AudioSource musica = manager.AddComponent<AudioSource>();
        musica.loop = true;
        musica.playOnAwake = false;
        manager.AddComponent<fade_volumen_global>();
        manager.AddComponent<MusicManager>();
        ManagerEscenaJuego escena = manager.AddComponent<ManagerEscenaJuego>();
        manager.AddComponent<ManagerEnfermos>();

        Piezas.Objeto("SpawnJugador").AddComponent<SpawnJugador>().transform.position = new Vector3(0f, 0f, 20f);

        Camaras();
        Ciudad();
        Lugares();
        Interfaz(escena);
        Radar();
    }

    /// <summary>
    /// La camara del juego (sigue al centro de masa del vehiculo y maneja la niebla bajo el agua) y la
    /// secundaria, que mira al enfermo cuando sube o baja.
    /// </summary>
    private static void Camaras()
    {
        GameObject camaraJuego = Piezas.Referencia(Piezas.Objeto("CamaraJuego"), NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_JUEGO);
        camaraJuego.tag = "MainCamera";
        camaraJuego.transform.position = new Vector3(0f, 10f, 5f);
        //El radar y los controladores de la ciudad apagan lo que esta a mas de farClipPlane + 10 del vehiculo:
        //todo el nivel queda mas cerca, salvo las afueras.
        camaraJuego.AddComponent<Camera>().farClipPlane = 1000f;
        camaraJuego.AddComponent<AudioListener>();
        camaraJuego.AddComponent<Skybox>();
        camaraJuego.AddComponent<SmoothLookAt>();
        camaraJuego.AddComponent<CamSmoothFollow>();
        camaraJuego.AddComponent<BuscarTargetJugadorCamara>();
        camaraJuego.AddComponent<ControlAlCaerFueraDelNivel>();
        camaraJuego.AddComponent<LayerCullDistance>();

        GameObject camaraSecundaria = Piezas.Referencia(Piezas.Objeto("CamaraSecundaria"), NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_SECUNDARIA);
        camaraSecundaria.transform.position = new Vector3(0f, 5f, 0f);
        camaraSecundaria.AddComponent<Camera>();
        camaraSecundaria.AddComponent<Skybox>();
        camaraSecundaria.AddComponent<SmoothLookAt>();
    }

    /// <summary>
    /// La ciudad (LEVEL): cuatro chunks con su malla; ControladorVisibilidadCiudad les pone el trigger de
    /// visibilidad. Un auto del trafico, un peaton y un generador de trafico.
    /// </summary>
    private static void Ciudad()
    {
        GameObject ciudad = Piezas.Referencia(Piezas.Objeto("Ciudad"), NombresReferencias.NOMBRES_REFERENCIAS.LEVEL);
        ciudad.AddComponent<ControladorVisibilidadCiudad>();
        Chunk("chunk0", ciudad, new Vector3(-100f, -1f, -100f));
        Chunk("chunk1", ciudad, new Vector3(100f, -1f, -100f));
        Chunk("chunk2", ciudad, new Vector3(-100f, -1f, 100f));
        Chunk("chunk3", ciudad, new Vector3(100f, -1f, 100f));

        GameObject auto = Piezas.Objeto("AutoTrafico");
        auto.transform.position = new Vector3(-40f, 0f, 140f);
        auto.AddComponent<MeshRenderer>().tamano = new Vector3(2f, 2f, 4f);
        auto.AddComponent<BoxCollider>();
        auto.AddComponent<Rigidbody>();
        auto.AddComponent<AudioSource>();
        auto.AddComponent<Animator>();
        auto.AddComponent<TSSimpleCar>();
        auto.AddComponent<TSNavigation>();
        auto.AddComponent<TSTrafficAI>();
        auto.AddComponent<TSAntiRollBar>();
        auto.AddComponent<ControladorTrafico>();
        Piezas.Objeto("RuedaDelantera", auto).AddComponent<TSSimpleCar_Wheel>();
        Piezas.Objeto("RuedaTrasera", auto).AddComponent<TSSimpleCar_Wheel>();

        GameObject peaton = Piezas.Objeto("Peaton");
        peaton.transform.position = new Vector3(30f, 0f, -140f);
        peaton.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
        peaton.AddComponent<Rigidbody>();
        peaton.AddComponent<Animator>();
        peaton.AddComponent<TSNavigation>();
        peaton.AddComponent<TSTrafficAI>();
        peaton.AddComponent<PedestrianController>();
        peaton.AddComponent<ControladorPeatones>();
        Piezas.Objeto("Cuerpo", peaton).AddComponent<SkinnedMeshRenderer>();

        GameObject generador = Piezas.Objeto("GeneradorTrafico");
        generador.transform.position = new Vector3(-160f, 0f, 20f);
        generador.AddComponent<TSTrafficSpawner>();
        generador.AddComponent<ControladorOnVisibleTrafico>();
    }

    private static void Chunk(string nombre, GameObject ciudad, Vector3 posicion)
    {
        GameObject chunk = Piezas.Objeto(nombre, ciudad);
        chunk.transform.position = posicion;
        chunk.AddComponent<MeshRenderer>().tamano = new Vector3(200f, 1f, 200f);
    }

    /// <summary>
    /// Los lugares del juego: donde aparecen los enfermos, el hospital con su punto de llegada, la marca de
    /// destino (con su trigger) y su marca luminosa, el agua que reinicia la ambulancia, su fondo y las afueras.
    /// </summary>
    private static void Lugares()
    {
        Piezas.Referencia(Piezas.Objeto("LugarSpawn0"), NombresReferencias.NOMBRES_REFERENCIAS.LUGARES_DE_SPAWN).transform.position = new Vector3(60f, 0f, -60f);
        Piezas.Referencia(Piezas.Objeto("LugarSpawn1"), NombresReferencias.NOMBRES_REFERENCIAS.LUGARES_DE_SPAWN).transform.position = new Vector3(-60f, 0f, 60f);
        Piezas.Referencia(Piezas.Objeto("LugarSpawn2"), NombresReferencias.NOMBRES_REFERENCIAS.LUGARES_DE_SPAWN).transform.position = new Vector3(150f, 0f, -120f);

        //El hospital no tiene trigger: la entrega es en la marca de destino (ManagerDestino), que ManagerEnfermos
        //pone en la llegada del hospital. Con los dos triggers, al llegar al hospital la ambulancia pasa a la
        //marca llevando todavia al enfermo y OnLlegoAlHospital se postea dos veces.
        GameObject hospital = Piezas.Referencia(Piezas.Objeto("Hospital"), NombresReferencias.NOMBRES_REFERENCIAS.HOSPITAL);
        hospital.transform.position = new Vector3(100f, 0f, 100f);
        hospital.AddComponent<MeshRenderer>().tamano = new Vector3(20f, 10f, 20f);
        hospital.AddComponent<Hospital>();
        Piezas.Referencia(Piezas.Objeto("LlegadaHospital", hospital), NombresReferencias.NOMBRES_REFERENCIAS.PUNTO_LLEGADA_HOSPITAL).transform.localPosition = new Vector3(0f, 0f, -20f);

        GameObject marcaDestino = Piezas.Referencia(Piezas.Objeto("MarcaDestino"), NombresReferencias.NOMBRES_REFERENCIAS.MARCA_DESTINO);
        BoxCollider triggerDestino = marcaDestino.AddComponent<BoxCollider>();
        triggerDestino.isTrigger = true;
        triggerDestino.size = new Vector3(6f, 2f, 6f);
        marcaDestino.AddComponent<ManagerDestino>();
        marcaDestino.AddComponent<Destino>();

        GameObject marcaLuminosa = Piezas.Referencia(Piezas.Objeto("MarcaLuminosaDestino"), NombresReferencias.NOMBRES_REFERENCIAS.MARCA_LUMINOSA_DESTINO);
        MeshRenderer mallaMarca = marcaLuminosa.AddComponent<MeshRenderer>();
        mallaMarca.tamano = new Vector3(1f, 20f, 1f);
        mallaMarca.sharedMaterial = new Material();
        SetRenderQueue colaMarca = marcaLuminosa.AddComponent<SetRenderQueue>();
        colaMarca.queue = 3000;
        colaMarca.queues = new int[] { 3010 };
        scriptFollowOffset seguirMarca = marcaLuminosa.AddComponent<scriptFollowOffset>();
        seguirMarca.objetoASeguir = marcaDestino.transform;
        seguirMarca.offset = new Vector3(0f, 10f, 0f);

        GameObject agua = Piezas.Referencia(Piezas.Objeto("Agua"), NombresReferencias.NOMBRES_REFERENCIAS.AGUA);
        agua.transform.position = new Vector3(-150f, -5f, -150f);
        BoxCollider triggerAgua = agua.AddComponent<BoxCollider>();
        triggerAgua.isTrigger = true;
        triggerAgua.size = new Vector3(100f, 2f, 100f);
        agua.AddComponent<CatchAllAgua>();
        //Bajo la superficie y fuera de la caja del agua: la camara se hunde con el vehiculo y se prende la niebla.
        Piezas.Objeto("FondoAgua").transform.position = new Vector3(-150f, -20f, -150f);
        //Fuera de los triggers de los chunks y a mas de farClipPlane + 10 de todo el nivel.
        Piezas.Objeto("Afueras").transform.position = new Vector3(3000f, 0f, 3000f);
    }

    /// <summary>
    /// La interfaz: presentacion (su boton empieza el nivel), reloj, GUI del juego (monedas, pausa, reinicio de
    /// la ambulancia y los cuatro pulsadores de manejo), pausa, salida, resumen y el aviso en pantalla. Lo que
    /// aparece con un fundido empieza transparente.
    /// </summary>
    private static void Interfaz(ManagerEscenaJuego escena)
    {
        GameObject canvas = Piezas.Objeto("CanvasGUIJuego");

        GameObject presentacion = Piezas.Referencia(Piezas.Panel("PanelPresentacion", canvas, 1f), NombresReferencias.NOMBRES_REFERENCIAS.PANEL_PRESENTACION);
        Piezas.Texto("Titulo", presentacion, "Pick up the patients and take them to the hospital.");
        Boton("Empezar", presentacion, "Start", escena.PostInit);

        Reloj(canvas);

        GameObject gui = Piezas.Referencia(Piezas.Panel("PanelGUIJuego", canvas, 0.5f), NombresReferencias.NOMBRES_REFERENCIAS.PANEL_GUI_JUEGO);
        Puntaje(gui);
        Boton("Pausa", gui, "Pause", escena.PostPausaOn);
        Boton("ReiniciarAmbulancia", gui, "Reset car", escena.PostReiniciarAmbulancia);
        GameObject controles = Piezas.Objeto("ControlesTactiles", gui);
        BotonAcelerar acelerar = controles.AddComponent<BotonAcelerar>();
        BotonFrenar frenar = controles.AddComponent<BotonFrenar>();
        DoblarDer doblarDer = controles.AddComponent<DoblarDer>();
        DoblarIzq doblarIzq = controles.AddComponent<DoblarIzq>();
        Piezas.Pulsador("Acelerar", controles, acelerar.OnPointerDown, acelerar.OnPointerUp);
        Piezas.Pulsador("Frenar", controles, frenar.OnPointerDown, frenar.OnPointerUp);
        Piezas.Pulsador("DoblarDer", controles, doblarDer.OnPointerDown, doblarDer.OnPointerUp);
        Piezas.Pulsador("DoblarIzq", controles, doblarIzq.OnPointerDown, doblarIzq.OnPointerUp);
        Transparente(gui);

        GameObject pausa = Piezas.Referencia(Piezas.Panel("PanelPausa", canvas, 0.5f), NombresReferencias.NOMBRES_REFERENCIAS.PANEL_PAUSA);
        Piezas.Texto("Titulo", pausa, "Paused");
        Boton("Continuar", pausa, "Resume", escena.PostPausaOff);
        Piezas.Referencia(Piezas.Deslizador("VolumenJuego", pausa, valor => escena.CambiarVolumen()).gameObject, NombresReferencias.NOMBRES_REFERENCIAS.SLIDER_VOLUMEN_JUEGO);
        Boton("ReiniciarNivel", pausa, "Restart level", escena.PostReiniciarNivel);
        Boton("Salir", pausa, "Exit", escena.PostExitOn);
        Transparente(pausa);

        GameObject salir = Piezas.Referencia(Piezas.Panel("PanelSalir", canvas, 0.5f), NombresReferencias.NOMBRES_REFERENCIAS.PANEL_EXIT);
        Piezas.Texto("Titulo", salir, "Leave the level?");
        Boton("SalirSi", salir, "Yes", escena.PostSalirDelNivel);
        Boton("SalirNo", salir, "No", escena.PostExitOff);
        Transparente(salir);

        GameObject resumen = Piezas.Referencia(Piezas.Objeto("PanelResumen", canvas), NombresReferencias.NOMBRES_REFERENCIAS.PANEL_RESUMEN);
        resumen.AddComponent<Image>();
        resumen.AddComponent<FadeAlphaTweenUI>().tiempoDuracion = 0.5f;
        Piezas.Texto("Titulo", resumen, "Patients saved");
        Piezas.Referencia(Piezas.Texto("TextoResumen", resumen).gameObject, NombresReferencias.NOMBRES_REFERENCIAS.TEXTO_RESUMEN);
        Piezas.Referencia(Piezas.Deslizador("SliderResumen", resumen, null).gameObject, NombresReferencias.NOMBRES_REFERENCIAS.SLIDER_RESUMEN);
        GameObject estrellas = Piezas.Referencia(Piezas.Objeto("Estrellas", resumen), NombresReferencias.NOMBRES_REFERENCIAS.PANEL_ESTRELLAS_RESUMEN);
        Piezas.Objeto("Estrella1", estrellas).AddComponent<Image>();
        Piezas.Objeto("Estrella2", estrellas).AddComponent<Image>();
        Piezas.Objeto("Estrella3", estrellas).AddComponent<Image>();
        //ManagerEnfermos le pone su accion al terminar el nivel: el nivel siguiente o repetir este.
        Piezas.Referencia(Boton("Seguir", resumen, "Continue", null).gameObject, NombresReferencias.NOMBRES_REFERENCIAS.BOTON_RESUMEN);
        Piezas.Referencia(Boton("Tienda", resumen, "Shop", escena.CargarShop).gameObject, NombresReferencias.NOMBRES_REFERENCIAS.BOTON_SHOP_EN_JUEGO);
        Piezas.Referencia(Boton("Monedas", resumen, "Free coins", escena.CargarCoins).gameObject, NombresReferencias.NOMBRES_REFERENCIAS.BOTON_GET_COINS_JUEGO);
        Transparente(resumen);

        GameObject aviso = Piezas.Referencia(Piezas.Objeto("Aviso", canvas), NombresReferencias.NOMBRES_REFERENCIAS.AVISO_EN_PANTALLA);
        aviso.AddComponent<Image>();
        aviso.AddComponent<FadeAlphaTweenUI>().tiempoDuracion = 0.5f;
        aviso.AddComponent<ManagerAvisosEnPantalla>();
        Piezas.Texto("TextoAviso", aviso);
    }

    /// <summary>
    /// El reloj del enfermo (RELOJ): la imagen que se vacia y sus fundidos; ControladorReloj usa el del grupo 1.
    /// Esta fuera del panel de la GUI porque se muestra y se oculta solo, con su propio fundido.
    /// </summary>
    private static void Reloj(GameObject canvas)
    {
        GameObject reloj = Piezas.Referencia(Piezas.Objeto("Reloj", canvas), NombresReferencias.NOMBRES_REFERENCIAS.RELOJ);
        reloj.AddComponent<Image>().fillAmount = 0f;
        reloj.AddComponent<FadeAlphaTweenUI>().grupo = 0;
        FadeAlphaTweenUI fadeReloj = reloj.AddComponent<FadeAlphaTweenUI>();
        fadeReloj.grupo = 1;
        fadeReloj.tiempoDuracion = 0.5f;
        reloj.AddComponent<ControladorReloj>();
        Piezas.Texto("TextoReloj", reloj, "Time left");
        Transparente(reloj);
    }

    /// <summary>
    /// Las monedas del jugador: el texto que cuenta y la imagen animada (IMAGEN_ANIMACION_PUNTAJE).
    /// </summary>
    private static void Puntaje(GameObject gui)
    {
        GameObject puntaje = Piezas.Objeto("Puntaje", gui);
        Piezas.Texto("TextoPuntaje", puntaje, "0");
        GameObject imagen = Piezas.Referencia(Piezas.Objeto("ImagenPuntaje", puntaje), NombresReferencias.NOMBRES_REFERENCIAS.IMAGEN_ANIMACION_PUNTAJE);
        imagen.AddComponent<Image>();
        imagen.AddComponent<Animator>();
        puntaje.AddComponent<Puntaje>();
    }

    /// <summary>
    /// El radar de NGUI: el marco (RADAR), la mascara que gira (CONTENEDOR_MASK_RADAR) con el mapa de calles
    /// (CALLES_GPS) y el contenedor de las marcas (ELEMENTO_PARA_CALCULAR_SIZE_RADAR). Muestra la ambulancia
    /// en el centro, el enfermo, el hospital y la marca de destino.
    /// </summary>
    private static void Radar()
    {
        GameObject raiz = Piezas.Objeto("UIRoot");
        GameObject radarGO = Piezas.Objeto("Radar", raiz);

        UIAtlas atlasJuego = Resources.Load<GameObject>("Atlases/AtlasJuego").GetComponent<UIAtlas>();
        GameObject marco = Piezas.Referencia(Piezas.Objeto("MarcoRadar", radarGO), NombresReferencias.NOMBRES_REFERENCIAS.RADAR);
        UISprite spriteMarco = marco.AddComponent<UISprite>();
        spriteMarco.atlas = atlasJuego;
        spriteMarco.spriteName = "MarcoRadar";
        spriteMarco.width = 200;
        spriteMarco.height = 200;

        GameObject mascara = Piezas.Referencia(Piezas.Objeto("MascaraRadar", radarGO), NombresReferencias.NOMBRES_REFERENCIAS.CONTENEDOR_MASK_RADAR);
        mascara.AddComponent<UIWidget>();
        Piezas.Referencia(Piezas.Objeto("CallesGPS", mascara), NombresReferencias.NOMBRES_REFERENCIAS.CALLES_GPS).AddComponent<UISprite>();

        Piezas.Referencia(Piezas.Objeto("ObjetosRadar", radarGO), NombresReferencias.NOMBRES_REFERENCIAS.ELEMENTO_PARA_CALCULAR_SIZE_RADAR);

        radar componenteRadar = radarGO.AddComponent<radar>();
        componenteRadar.modeloPrefabObjetoEnRadar = Resources.Load<GameObject>("Radar/MarcaRadar");
        componenteRadar.mostrarObjetoCentral = true;
        componenteRadar.nombreTexturaObjetoCentral = "Ambulancia";
        componenteRadar.configRadar = new ConfigRadar[]
        {
            new ConfigRadar { nombreTexturaObjeto = "Enfermo", nombreReferenciaObjeto = NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO, esObjetoCreadoDinamicamente = true },
            new ConfigRadar { nombreTexturaObjeto = "Hospital", nombreReferenciaObjeto = NombresReferencias.NOMBRES_REFERENCIAS.HOSPITAL },
            new ConfigRadar { nombreTexturaObjeto = "Destino", nombreReferenciaObjeto = NombresReferencias.NOMBRES_REFERENCIAS.MARCA_DESTINO, esObjetoCreadoDinamicamente = true },
        };
    }

    /// <summary>
    /// Deja transparentes los graficos del objeto y sus hijos: no se ven hasta que su fundido los muestra.
    /// </summary>
    private static void Transparente(GameObject objeto)
    {
        foreach (Graphic grafico in objeto.GetComponentsInChildren<Graphic>())
            grafico.canvasRenderer.SetAlpha(0f);
    }

    /// <summary>
    /// Boton con su texto y el sonido de clic.
    /// </summary>
    private static Button Boton(string nombre, GameObject padre, string etiqueta, System.Action alClic)
    {
        Button boton = Piezas.Boton(nombre, padre, alClic);
        Piezas.Texto("Etiqueta", boton.gameObject, etiqueta);
        boton.gameObject.AddComponent<SoundClickButton>();
        return boton;
    }
}
