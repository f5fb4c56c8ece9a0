/*
 * Collects every LightAmbulance in its children at Start and switches their objects off;
 * ActivarSirena and DesactivarSirena turn all of them on or off together.
 */
using UnityEngine;

public class SirenaAmbulancia : MonoBehaviour 
{
	LightAmbulance[] luces;
	
	// Use this for initialization
	void Start () 
	{
		luces = GetComponentsInChildren<LightAmbulance>();
		DesactivarSirena();
	}
	
	public void ActivarSirena()
	{
		for(int i = 0 ; i< luces.Length ; i++)
			luces[i].gameObject.SetActive(true);
	}
	
	public void DesactivarSirena()
	{
		for(int i = 0 ; i< luces.Length ; i++)
			luces[i].gameObject.SetActive(false);
	}
}
