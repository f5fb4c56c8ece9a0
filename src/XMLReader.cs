using UnityEngine;
using System.Xml;

/// <summary>
/// Lee un XML de Resources (carpeta CadenaMensajes.nombrePathXML) como XmlDocument.
/// </summary>
public class XMLReader
{
    /// <summary>
    /// Carga el TextAsset de ese nombre, sin extensión, por ejemplo el nombre de la escena.
    /// </summary>
    public XmlDocument loadXMLFile(string name)
    {
        TextAsset archivo = Resources.Load<TextAsset>(CadenaMensajes.nombrePathXML + name);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(archivo.text);
        return xmlDoc;
    }
}
