/*
 * Lists the keys for scene objects shared through ManagerReferencias, and provides
 * ReferenciaBasica, which registers its GameObject under the key chosen in the Inspector.
 */
using UnityEngine;

public class NombresReferencias : Singleton<NombresReferencias>
{
    public enum NOMBRES_REFERENCIAS { FPS, CAMARA_JUEGO, CALLES_GPS, RADAR, CONTENEDOR_MASK_RADAR, OBJETO_REAL_CENTRAL_RADAR, JUGADOR, CENTRO_DE_MASA_JUGADOR,
                                        ENFERMO, HOSPITAL, LEVEL, ELEMENTO_PARA_CALCULAR_SIZE_RADAR, PANEL_GUI_JUEGO, PANEL_PAUSA, PANEL_EXIT, SONIDO_AMBULANCIA,
                                        SIRENA_AMBULANCIA, CAMARA_SECUNDARIA, PANEL_PRESENTACION, PANEL_NOTIFICACIONES, RELOJ, AVISO_EN_PANTALLA, MANAGER_JUEGO_Y_ESCENA, POSICION_ENFERMO_IN, POSICION_ENFERMO_OUT, ENFERMO_EN_CALLE, ENFERMO_EN_AMBULANCIA, PUNTO_LLEGADA_HOSPITAL, SISTEMA_DE_PARTICULAS_MONEDAS_AMBULANCIA, PANEL_RESUMEN, TEXTO_RESUMEN, SLIDER_RESUMEN, BOTON_RESUMEN, PANEL_ESTRELLAS_RESUMEN, PANEL_ENFERMOS_PRESENTACION, TEXTO_ENFERMOS_SALVADOS_GUI, LUGARES_DE_SPAWN,
                                        SLIDER_VOLUMEN_JUEGO, AGUA, IMAGEN_ANIMACION_PUNTAJE, PANEL_AD, CANVAS_GUI_JUEGO, MARCA_DESTINO, MARCA_LUMINOSA_DESTINO, TAXI_BUY_CAR, MANAGER_MODELOS_TAXIS, PUNTAJE_BUY_CAR, TOTAL_MONEY, BOTON_PLAY_EN_BUY_CAR, BOTON_SHOP_EN_JUEGO, BOTON_GET_COINS_JUEGO
    
    };

    
}

/// <summary>
/// Script para que halla referencias generales. 
/// </summary>
public class ReferenciaBasica : MonoBehaviour
{
    /// <summary>
    /// Chosen in the Inspector. Other scripts look the object up by this key.
    /// </summary>
    public NombresReferencias.NOMBRES_REFERENCIAS nombreReferencia;

    /// <summary>
    /// Registration happens in Awake so that lookups made in Start, as ManagerEscenaJuego does, can
    /// already find the object.
    /// </summary>
    void Awake()
    {
        Singleton<ManagerReferencias>.Instance.AgregarReferencia(nombreReferencia, gameObject); 
    }

    /// <summary>
    /// Enum CompareTo returns 0 only for the same member, so this is true exactly when the key
    /// equals nombreABuscar.
    /// </summary>
    public bool CompararSi(NombresReferencias.NOMBRES_REFERENCIAS nombreABuscar)   
    {
        if (this.nombreReferencia.CompareTo(nombreABuscar) == 0)
        {
            return true; 
        }

        return false; 
    }


}
