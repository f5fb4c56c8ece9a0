/*
 * Writes -100 into InputIzq of the JUGADOR object's ManagerAmbulancia while pressed and 0 on
 * release; the reference is looked up in Start, so presses need Start first.
 */
using UnityEngine;

public class DoblarIzq : MonoBehaviour 
{
	private ManagerAmbulancia managerAmbulancia;
	
	// Use this for initialization
	void Start () 
	{
		managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();
	}
	
	public void OnPointerDown()
	{
		Debug.Log("DOBLA IZQ");
		managerAmbulancia.InputIzq = -100f;
	}
	
	public void OnPointerUp()
	{
		Debug.Log("DEJA DE DOBLAR IZQ");
		managerAmbulancia.InputIzq = 0f;
	}
}
