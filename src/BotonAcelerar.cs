/*
 * Writes 100 into the acceleration value of the JUGADOR object's ManagerAmbulancia while pressed
 * and 0 on release; the reference is fetched in Start, so presses need Start first.
 */
using UnityEngine;

public class BotonAcelerar : MonoBehaviour
{
	
	private ManagerAmbulancia managerAmbulancia;
	
	// Use this for initialization
	void Start () 
	{
		managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();
	}
	
	public void OnPointerDown()
	{
		Debug.Log("ACELERA");
		managerAmbulancia.ValorAceleracion = 100f;
	}
	
	public void OnPointerUp()
	{
		Debug.Log("DEJA DE ACELERAR");
		managerAmbulancia.ValorAceleracion = 0f;
	}
}
