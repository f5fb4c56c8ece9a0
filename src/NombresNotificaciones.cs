/*
 * Holds the notification names posted and subscribed through ManagerNotificaciones. Each value
 * matches its field name, and ManagerEscenaJuego gives its handler methods the same names.
 */
using UnityEngine;

public class NombresNotificaciones
{
    //Eventos de la escena manager
    public static readonly string OnInit = "OnInit";
    /// <summary>
    /// Keeping the names in one place means a typo in a subscription or a post becomes a compile
    /// error rather than a silent mismatch between strings.
    /// </summary>
    public static readonly string OnAparecePaciente = "OnAparecePaciente";
    public static readonly string OnSeTerminoVidaPaciente = "OnSeTerminoVidaPaciente";
    public static readonly string OnPorMostrarResumenFinalNivel = "OnPorMostrarResumenFinalNivel";
    public static readonly string OnPausaOn = "OnPausaOn";
    public static readonly string OnPausaOff = "OnPausaOff";
    public static readonly string OnExitOn = "OnExitOn";
    public static readonly string OnExitOff = "OnExitOff";
    public static readonly string OnSalirNivel = "OnSalirNivel";
    public static readonly string OnReiniciarJuego = "OnReiniciarJuego";
    public static readonly string OnRecogiendoEnfermo = "OnRecogiendoEnfermo";
    public static readonly string OnEnfermoEnAmbulancia = "OnEnfermoEnAmbulancia";
    public static readonly string OnLlegoAlHospital = "OnLlegoAlHospital";
    public static readonly string OnDarPuntaje = "OnDarPuntaje";
    public static readonly string OnPacienteSalvado = "OnPacienteSalvado";
    public static readonly string OnJuegoGanado = "OnJuegoGanado";
    public static readonly string OnJuegoPerdido = "OnJuegoPerdido";
    public static readonly string OnCargandoNuevoNivelJuego = "OnCargandoNuevoNivelJuego";
    public static readonly string OnReiniciandoAmbulancia = "OnReiniciandoAmbulancia";
    public static readonly string OnAmbulanciaBajoAgua = "OnAmbulanciaBajoAgua";
}
