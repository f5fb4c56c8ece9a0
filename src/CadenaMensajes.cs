/*
 * Keeps the game's fixed strings in one place as static readonly fields: messages, PlayerPrefs
 * keys, scene names, Resources paths and tags. Other code reads them from here so that each has a
 * single spelling; Program finds the player through tagJugador.
 */
using UnityEngine;

/// <summary>
/// Textos, claves de PlayerPrefs, tags, nombres de escenas y rutas de Resources que usa el juego.
/// </summary>
public class CadenaMensajes
{
    //Mensajes en pantalla
    public static readonly string buy_car_Falta_Dinero = "Not enough coins.";
    public static readonly string juego_PacienteLlamando = "A patient is calling!";
    public static readonly string juego_PacienteMurio = "The patient died.";
    public static readonly string juego_Paciente_En_Ambulancia = "Patient on board. Go to the hospital!";
    public static readonly string juego_Salvado_El_Paciente = "Patient saved!";
    public static readonly string juego_Ganado = "Level passed!";
    public static readonly string juego_Perdido = "Level failed.";
    public static readonly string managerNiveles_Ya_Desbloqueo = "You already unlocked a level.";
    public static readonly string managerNiveles_Esta_Desbloqueado = "This level is already unlocked.";
    public static readonly string managerNiveles_Esta_Bloqueado_Anterior = "The previous level is locked.";
    public static readonly string managerNiveles_Falta_Superar_Anterior = "Pass the previous level first.";
    /// <summary>
    /// desbloqueoInicio and desbloqueoFinal carry the spaces around a value put between them, so
    /// 'Level ' + 3 + ' unlocked!' gives 'Level 3 unlocked!'.
    /// </summary>
    public static readonly string desbloqueoInicio = "Level ";
    public static readonly string desbloqueoFinal = " unlocked!";

    //Claves de PlayerPrefs
    public static readonly string clave_volumen = "VOLUMEN";
    public static readonly string clave_nivel_a_cargar = "NIVEL_A_CARGAR";
    /// <summary>
    /// Unlike the two keys above, these four end in an underscore, so appending a suffix such as 2
    /// directly gives a key like NIVEL_SUPERADO_2.
    /// </summary>
    public static readonly string clave_NivelSuperado = "NIVEL_SUPERADO_";
    public static readonly string clave_NivelBloqueadoSiguiente = "NIVEL_BLOQUEADO_SIGUIENTE_";
    public static readonly string clave_CantEstrellas = "CANT_ESTRELLAS_";
    public static readonly string clave_taxi_desbloqueado = "TAXI_DESBLOQUEADO_";

    //Escenas
    public static readonly string menu_principal = "MenuPrincipal";
    public static readonly string menu_buy_car = "BuyCar";
    public static readonly string nivel_AD = "NivelAD";
    public static readonly string nivel_Next = "NivelSiguiente";
    public static readonly string nombre_primer_nivel = "Nivel1";

    //Vehiculos y animaciones
    public static readonly string nombre_taxi_por_defecto = "Taxi0";
    public static readonly string nombre_animacion_girar_rueda = "Girar";

    //Rutas y nombres de Resources
    public static readonly string nombrePathXML = "XML/";
    public static readonly string nombreArchivoConfiguracionComprasAutosPorDefecto = "ComprasAutos";
    public static readonly string nombrePathAudio = "Audio/";
    public static readonly string nombreBaseAudio = "AUDIO_";
    public static readonly string nombrePathJugador = "Jugador/";
    public static readonly string nombrePathImagenesCalles = "Calles/";
    public static readonly string nombrePathsAtlases = "Atlases/";
    public static readonly string nombreAtlasNGUIJuego = "AtlasJuego";
    public static readonly string nombreCallesNulas = "NINGUNA";

    //Tags
    public static readonly string tagJugador = "Player";
    public static readonly string tag_botones_taxi = "BotonTaxi";
    public static readonly string tag_buy_car = "ImagenMoneda";
    public static readonly string tag_imagen_resaltado = "ImagenResaltado";
    public static readonly string tag_texto_buy = "TextoBuy";
    public static readonly string tag_texto_precio = "TextoPrecio";
}
