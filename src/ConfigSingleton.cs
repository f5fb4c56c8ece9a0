/*
 * Holds one lazily created shared instance carrying the current level's option dictionary,
 * together with the string keys that the game reads from it and from PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
public class ConfigSingleton {
	
	/// <summary>
	/// Stays null until something assigns option, as Config.Awake does for each loaded scene.
	/// </summary>
	private Dictionary<string, string> leveloptions;
	
	private static ConfigSingleton instance;
	
	private ConfigSingleton() {}

    public static readonly string CANT_MODELOS_ENFERMOS = "CANT_MODELOS_ENFERMOS";
    public static readonly string NOMBRE_BASE_OPCION_MODELO = "MODELO_";
    public static readonly string NOMBRE_CALLE_GPS = "NOMBRE_CALLE_GPS";
    public static readonly string CANT_ENFERMOS_EN_NIVEL = "CANT_ENFERMOS_EN_NIVEL";
    public static readonly string ENFERMOS_NECESARIOS_SALVAR = "ENFERMOS_NECESARIOS_SALVAR";
    public static readonly string TIEMPO_MAX_VIDA_ENFERMO = "TIEMPO_MAX_VIDA_ENFERMO";
    public static readonly string TIEMPO_MIN_VIDA_ENFERMO = "TIEMPO_MIN_VIDA_ENFERMO";
    public static readonly string TIEMPO_ESPERA_SPAWN = "TIEMPO_ESPERA_SPAWN";
    public static readonly string DINERO_QUE_DA_ENFERMO_SALVADO = "DINERO_QUE_DA_ENFERMO_SALVADO";
    public static readonly string CANT_CLIPS_AUDIO = "CANT_CLIPS_AUDIO";
    public static readonly string NOMBRE_ATLAS = "NOMBRE_ATLAS";
    public static readonly string CANT_TAXIS = "CANT_TAXIS";
    /// <summary>
    /// Prefix keys are completed with a vehicle index: TAXI_ + 0 gives TAXI_0 and TAXI_PRECIO_ + 0
    /// gives TAXI_PRECIO_0.
    /// </summary>
    public static readonly string TAXI_PRECIO_ = "TAXI_PRECIO_";
    public static readonly string TAXI_ = "TAXI_";
    public static readonly string TAXI_DESBLOQUEADO_ = "TAXI_DESBLOQUEADO_";
    public static readonly string TAXI_POR_DEFECTO = "TAXI_POR_DEFECTO";
    public static readonly string NOMBRE_TAXI_BASICO = "NOMBRE_TAXI_BASICO";
    public static readonly string CANT_NIVELES = "CANT_NIVELES";

    public Dictionary<string, string> option {
		get{return leveloptions;}
		set{leveloptions = value;}
	}
	
	/// <summary>
	/// Created on first access; the private constructor makes this the only way to get an instance.
	/// </summary>
	public static ConfigSingleton Instance{
		get{
			if (instance == null) {
				instance = new ConfigSingleton();
			}
			return instance;
		}
	}
}
