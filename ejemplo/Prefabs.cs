using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prefabs que el juego carga con Resources.Load: lo que tendria cada prefab en el editor de Unity para sus
/// scripts.
/// </summary>
static class Prefabs
{
    public static void Registrar()
    {
        Motor.RegistrarPrefab("Jugador/Taxi0", () => Vehiculo("Taxi0"));
        Motor.RegistrarPrefab("Jugador/Taxi1", () => Vehiculo("Taxi1"));
        Motor.RegistrarPrefab("Jugador/Taxi2", () => Vehiculo("Taxi2"));
        Motor.RegistrarPrefab("Enfermos/Enfermo0", Enfermo);
        Motor.RegistrarPrefab("Atlases/AtlasJuego", () => Atlas("AtlasJuego"));
        Motor.RegistrarPrefab("Calles/AtlasCalles", () => Atlas("AtlasCalles"));
        Motor.RegistrarPrefab("Radar/MarcaRadar", MarcaRadar);
    }

    /// <summary>
    /// Vehiculo del jugador (tag Player, JUGADOR, centro del radar): el auto con su fisica y sonidos, la puerta
    /// por donde sube y baja el enfermo, las monedas, la sirena con sus luces y sus botones, y la camara del
    /// minimapa que lo sigue desde arriba.
    /// </summary>
    private static GameObject Vehiculo(string nombre)
    {
        GameObject vehiculo = Construir.Objeto(nombre);
        vehiculo.tag = CadenaMensajes.tagJugador;
        Construir.Referencia(vehiculo, NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR);
        Construir.Referencia(vehiculo, NombresReferencias.NOMBRES_REFERENCIAS.OBJETO_REAL_CENTRAL_RADAR);
        vehiculo.AddComponent<MeshRenderer>().tamano = new Vector3(2f, 2f, 4f);
        BoxCollider caja = vehiculo.AddComponent<BoxCollider>();
        caja.isTrigger = true;
        caja.size = new Vector3(2f, 2f, 4f);
        vehiculo.AddComponent<Rigidbody>();
        AudioSource motor = vehiculo.AddComponent<AudioSource>();
        motor.loop = true;
        vehiculo.AddComponent<CarControl>();
        vehiculo.AddComponent<CarSound>();
        vehiculo.AddComponent<CarVisuals>();
        vehiculo.AddComponent<CarSettings>();
        vehiculo.AddComponent<CarAntiRollBar>();
        vehiculo.AddComponent<CarAntiRollBar>();
        vehiculo.AddComponent<ManagerAmbulancia>();

        Construir.Referencia(Construir.Objeto("CentroDeMasa", vehiculo), NombresReferencias.NOMBRES_REFERENCIAS.CENTRO_DE_MASA_JUGADOR).transform.localPosition = new Vector3(0f, 0.5f, 0f);
        Construir.Referencia(Construir.Objeto("PuertaAdentro", vehiculo), NombresReferencias.NOMBRES_REFERENCIAS.POSICION_ENFERMO_IN).transform.localPosition = new Vector3(-1f, 0f, -1f);
        Construir.Referencia(Construir.Objeto("PuertaAfuera", vehiculo), NombresReferencias.NOMBRES_REFERENCIAS.POSICION_ENFERMO_OUT).transform.localPosition = new Vector3(-4f, 0f, -1f);

        GameObject monedas = Construir.Referencia(Construir.Objeto("MonedasAmbulancia", vehiculo), NombresReferencias.NOMBRES_REFERENCIAS.SISTEMA_DE_PARTICULAS_MONEDAS_AMBULANCIA);
        monedas.AddComponent<ParticleSystem>().duration = 1f;
        //El renderer que Unity pone con todo sistema de particulas (ParticleSystemRenderer).
        monedas.AddComponent<Renderer>();
        monedas.AddComponent<SortingLayerParticleSystem>();

        GameObject sonidos = Construir.Objeto("SonidosAmbulancia", vehiculo);
        SonidosAmbulancia sonidosAmbulancia = sonidos.AddComponent<SonidosAmbulancia>();
        sonidosAmbulancia.puerta = sonidos.AddComponent<AudioSource>();
        sonidosAmbulancia.arranque = sonidos.AddComponent<AudioSource>();
        sonidosAmbulancia.choqueLlevandoPeaton = sonidos.AddComponent<AudioSource>();
        sonidosAmbulancia.ring = sonidos.AddComponent<AudioSource>();

        GameObject sirena = Construir.Objeto("Sirena", vehiculo);
        SirenaAmbulancia sirenaAmbulancia = sirena.AddComponent<SirenaAmbulancia>();
        Luz("LuzRoja", sirena, true);
        Luz("LuzAzul", sirena, false);
        //La sirena es del prefab: sus botones van en el prefab, porque un boton de la escena no puede apuntar
        //al vehiculo que se crea al cargarla.
        GameObject botonesSirena = Construir.Objeto("BotonesSirena", vehiculo);
        BotonSirena("SirenaOn", botonesSirena, "Siren on", sirenaAmbulancia.ActivarSirena);
        BotonSirena("SirenaOff", botonesSirena, "Siren off", sirenaAmbulancia.DesactivarSirena);

        GameObject camaraMinimapa = Construir.Objeto("CamaraMinimapa", vehiculo);
        camaraMinimapa.AddComponent<Camera>();
        camaraMinimapa.AddComponent<LayerCullDistance>();
        scriptFollowOffset seguir = camaraMinimapa.AddComponent<scriptFollowOffset>();
        seguir.objetoASeguir = vehiculo.transform;
        seguir.offset = new Vector3(0f, 100f, 0f);

        return vehiculo;
    }

    /// <summary>
    /// Luz de la sirena con su destello.
    /// </summary>
    private static void Luz(string nombre, GameObject sirena, bool iniciaEncendido)
    {
        GameObject luz = Construir.Objeto(nombre, sirena);
        luz.AddComponent<LensFlare>();
        luz.AddComponent<LightAmbulance>().iniciaEncendido = iniciaEncendido;
    }

    private static void BotonSirena(string nombre, GameObject padre, string etiqueta, System.Action alClic)
    {
        Button boton = Construir.Boton(nombre, padre, alClic);
        Construir.Texto("Etiqueta", boton.gameObject, etiqueta);
        boton.gameObject.AddComponent<SoundClickButton>();
    }

    /// <summary>
    /// Enfermo (ENFERMO): su trigger para que la ambulancia lo recoja y sus dos modelos, en la calle y subiendo
    /// o bajando de la ambulancia.
    /// </summary>
    private static GameObject Enfermo()
    {
        GameObject enfermo = Construir.Objeto("Enfermo0");
        Construir.Referencia(enfermo, NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO);
        BoxCollider caja = enfermo.AddComponent<BoxCollider>();
        caja.isTrigger = true;
        caja.size = new Vector3(2f, 2f, 2f);
        enfermo.AddComponent<Enfermo>();

        GameObject enCalle = Construir.Referencia(Construir.Objeto("EnCalle", enfermo), NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO_EN_CALLE);
        enCalle.AddComponent<MeshRenderer>().tamano = new Vector3(1f, 2f, 1f);
        enCalle.AddComponent<Animator>();
        GameObject enAmbulancia = Construir.Referencia(Construir.Objeto("EnAmbulancia", enfermo), NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO_EN_AMBULANCIA);
        enAmbulancia.AddComponent<MeshRenderer>().tamano = new Vector3(1f, 2f, 1f);
        enAmbulancia.AddComponent<Animator>();
        return enfermo;
    }

    /// <summary>
    /// Atlas de NGUI (los sprites se nombran, no se dibujan).
    /// </summary>
    private static GameObject Atlas(string nombre)
    {
        GameObject atlas = Construir.Objeto(nombre);
        atlas.AddComponent<UIAtlas>();
        return atlas;
    }

    /// <summary>
    /// Marca de un objeto en el radar: el sprite, que el radar estira segun el alto del radar.
    /// </summary>
    private static GameObject MarcaRadar()
    {
        GameObject marca = Construir.Objeto("MarcaRadar");
        UISprite sprite = marca.AddComponent<UISprite>();
        sprite.width = 28;
        sprite.height = 28;
        marca.AddComponent<UIStretch>();
        return marca;
    }
}
