/*
 * Reads the XML named after the loaded scene in Awake and publishes its options through
 * ConfigSingleton.Instance.option; changing fileName later does not reload.
 */
using UnityEngine;

public class Config : MonoBehaviour {
    private string _filename = string.Empty;
	// Use this for initialization
	private void Awake(){
        _filename = Application.loadedLevelName;
		XMLReader reader = new XMLReader();
		XMLPharser pharser = new XMLPharser();
		pharser.pharseXML(reader.loadXMLFile(_filename));
		ConfigSingleton.Instance.option = pharser.getOptions();
	}
	
    public string fileName{
        get { return _filename; }
        set { _filename = value; }
    }
}
