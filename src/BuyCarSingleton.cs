/*
 * Keeps the catalogue of buyable vehicles. On the first run it copies a default XML resource into
 * PlayerPrefs, and on every load it reads the catalogue back from PlayerPrefs. Loading is lazy:
 * CantNiveles, NombreAutoPorDefecto and GetDatosVehiculo each call CargarValores while hizoInit is
 * false. GuardarValores writes the in-memory state back under the same indexed keys. Everything is
 * stored as strings, with prices parsed as floats and the unlock state stored as 1 or 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class BuyCarSingleton : Singleton<BuyCarSingleton>
{
    /// <summary>
    /// Keyed by each vehicle's nombrePrefab as loaded in CargarXML; Dictionary.Add there throws if
    /// two vehicles share a prefab name.
    /// </summary>
    public Dictionary<string, VehiculoParaCompra> listadoVehiculos = new Dictionary<string, VehiculoParaCompra>();
    private bool hizoInit = false;
    private int cantNiveles;
    private string nombreAutoPorDefecto = string.Empty;
    private string nombreTaxiBase = string.Empty;
    public int CantNiveles
    {
        get
        {
            if (!hizoInit)
                CargarValores();
            return cantNiveles;
        }
        set { cantNiveles = value; }
    }
    public string NombreAutoPorDefecto
    {
        get
        {
            if (!hizoInit)
                CargarValores();
            return nombreAutoPorDefecto;
        }
        set { nombreAutoPorDefecto = value; }
    }

    void Awake()
    {
        hizoInit = false;
    }

    public VehiculoParaCompra GetDatosVehiculo(string nombre)
    {
        if (!hizoInit)
            CargarValores();
        // Throws KeyNotFoundException when no loaded vehicle has this prefab name.
        return listadoVehiculos[nombre];
    }
    public bool YaCargoValoresAntes()
    {
        return hizoInit;
    }
    public void GuardarValores()
    {
        PlayerPrefs.SetString(ConfigSingleton.NOMBRE_TAXI_BASICO, nombreTaxiBase);
        PlayerPrefs.SetString(ConfigSingleton.TAXI_POR_DEFECTO, nombreAutoPorDefecto);
        PlayerPrefs.SetString(ConfigSingleton.CANT_TAXIS, listadoVehiculos.Count.ToString());
        PlayerPrefs.SetString(ConfigSingleton.CANT_NIVELES, CantNiveles.ToString());

        VehiculoParaCompra vehiculoTemp;
        for (int i = 0; i < listadoVehiculos.Count; i++)
        {
            // Looks each vehicle up under nombreTaxiBase followed by its index, then writes
            // indexed keys such as TAXI_2, TAXI_DESBLOQUEADO_2 and TAXI_PRECIO_2 for index 2.
            vehiculoTemp = listadoVehiculos[nombreTaxiBase + i];
            PlayerPrefs.SetString(ConfigSingleton.TAXI_ + i, vehiculoTemp.nombrePrefab);
            if (vehiculoTemp.estaDesbloqueado)
                PlayerPrefs.SetString(ConfigSingleton.TAXI_DESBLOQUEADO_ + i, "1");
            else
                PlayerPrefs.SetString(ConfigSingleton.TAXI_DESBLOQUEADO_ + i, "0");
            PlayerPrefs.SetString(ConfigSingleton.TAXI_PRECIO_ + i, vehiculoTemp.precio.ToString());
        }
        PlayerPrefs.Save();

    }

    public void CargarValores()
    {
        if (!hizoInit)
        {
            // The marker key makes the XML copy happen once per PlayerPrefs store; afterwards
            // CargarXML reads whatever GuardarValores last saved.
            if (!PlayerPrefs.HasKey("YA_INICIO_JUEGO_CREAR_XML"))
            {
                TextAsset archivo = Resources.Load<TextAsset>(CadenaMensajes.nombrePathXML + CadenaMensajes.nombreArchivoConfiguracionComprasAutosPorDefecto);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(archivo.text);
                XMLPharser optParser = new XMLPharser();
                optParser.pharseXML(xmlDoc);
                Dictionary<string, string> opciones = optParser.getOptions();

                foreach (KeyValuePair<string, string> entry in opciones)
                {
                    // Every XML option is copied as a string, so each key CargarXML reads has to
                    // come from the default file.
                    PlayerPrefs.SetString(entry.Key, entry.Value);
                }
                PlayerPrefs.SetInt("YA_INICIO_JUEGO_CREAR_XML", 1);
            }
            CargarXML();
            hizoInit = true;
        }
    }

    private void CargarXML()
    {
        nombreTaxiBase = PlayerPrefs.GetString(ConfigSingleton.NOMBRE_TAXI_BASICO);
        int cantTaxis = int.Parse(PlayerPrefs.GetString(ConfigSingleton.CANT_TAXIS));
        CantNiveles = int.Parse(PlayerPrefs.GetString(ConfigSingleton.CANT_NIVELES));



        VehiculoParaCompra vehiculoTemp;
        for (int i = 0; i < cantTaxis; i++)
        {
            vehiculoTemp = new VehiculoParaCompra();
            vehiculoTemp.nombrePrefab = PlayerPrefs.GetString(ConfigSingleton.TAXI_ + i);
            int estadoDesbloqueado = 0;

            // Only a stored 1 unlocks the vehicle; any other integer leaves it locked, and text
            // that is not an integer makes int.Parse throw.
            estadoDesbloqueado = int.Parse(PlayerPrefs.GetString(ConfigSingleton.TAXI_DESBLOQUEADO_ + i));
            if (estadoDesbloqueado == 1)
            {
                vehiculoTemp.estaDesbloqueado = true;
            }
            else
            {
                vehiculoTemp.estaDesbloqueado = false;
            }
            vehiculoTemp.precio = float.Parse(PlayerPrefs.GetString(ConfigSingleton.TAXI_PRECIO_ + i));
            listadoVehiculos.Add(vehiculoTemp.nombrePrefab, vehiculoTemp);
        }
        nombreAutoPorDefecto = PlayerPrefs.GetString(ConfigSingleton.TAXI_POR_DEFECTO);

    }
}
