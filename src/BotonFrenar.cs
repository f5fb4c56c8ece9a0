/*
 * Writes -100 into the brake value of the JUGADOR object's ManagerAmbulancia while pressed and 0
 * on release; the reference comes from Start, which must run before any press.
 */
using UnityEngine;

public class BotonFrenar : MonoBehaviour 
{
	private ManagerAmbulancia managerAmbulancia;
	
	// Use this for initialization
	void Start () 
	{
		managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();
	}
	
	public void OnPointerDown()
	{
		Debug.Log("FRENA");
		managerAmbulancia.ValorFrenado = -100f;
	}
	
	public void OnPointerUp()
	{
		Debug.Log("DEJA DE FRENAR");
		managerAmbulancia.ValorFrenado = 0f;
	}
}
