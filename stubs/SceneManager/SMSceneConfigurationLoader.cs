// Stand-in for the scene manager package (Ancient Light Studios' Scene Manager): SMSceneConfigurationLoader.
// The configuration is the TextAsset of that name under Resources:
// <opciones><NIVEL_0>Nivel1</NIVEL_0><NIVEL_1>Nivel2</NIVEL_1></opciones>, one element a level, in order.
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public static class SMSceneConfigurationLoader
{
	public static SMSceneConfiguration LoadActiveConfiguration(string name)
	{
		TextAsset archivo = Resources.Load<TextAsset>(name);
		XmlDocument documento = new XmlDocument();
		documento.LoadXml(archivo.text);

		List<string> niveles = new List<string>();
		foreach (XmlNode nodo in documento.DocumentElement.ChildNodes)
		{
			niveles.Add(nodo.InnerText);
		}
		return new SMSceneConfiguration(name, niveles.ToArray());
	}
}
