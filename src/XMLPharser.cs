using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Lee las opciones de un XML de la forma &lt;opciones&gt;&lt;CLAVE&gt;valor&lt;/CLAVE&gt;...&lt;/opciones&gt;:
/// cada elemento es una opción, su nombre la clave y su texto el valor.
/// </summary>
public class XMLPharser
{
    private Dictionary<string, string> opciones = new Dictionary<string, string>();

    public void pharseXML(XmlDocument xmlDoc)
    {
        opciones = new Dictionary<string, string>();
        foreach (XmlNode opcion in xmlDoc.DocumentElement.SelectNodes("*"))
        {
            opciones[opcion.Name] = opcion.InnerText;
        }
    }

    public Dictionary<string, string> getOptions()
    {
        return opciones;
    }
}
