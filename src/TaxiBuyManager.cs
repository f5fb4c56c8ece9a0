/*
 * Shows one taxi at a time on the purchase screen and swaps taxis with entry and exit animations.
 * Start indexes the taxis and their buttons by object name. ActivarEntradaTaxi looks both up by
 * the current taxi's name, so each button must share its taxi's name. Dictionary.Add throws on
 * repeated names.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaxiBuyManager : MonoBehaviour {
	private string nombreTaxi;
	private string nombreTaxiAnterior;
	private Dictionary<string,GameObject> listadoTaxis = new Dictionary<string, GameObject>();

	private readonly string tag_botones_taxi = CadenaMensajes.tag_botones_taxi;
	private Dictionary<string,ControlBuyCar> listadoBotonesTaxi = new Dictionary<string, ControlBuyCar>();

	void Start () {
		List<GameObject> taxis = Singleton<ManagerReferencias>.Instance.ObtenerMultiplesReferencias(NombresReferencias.NOMBRES_REFERENCIAS.TAXI_BUY_CAR);
		nombreTaxi = Singleton<BuyCarSingleton>.Instance.NombreAutoPorDefecto;
		for (int i = 0; i < taxis.Count; i++) {
			if(taxis[i].name.CompareTo(nombreTaxi) != 0) {
				taxis[i].SetActive(false);
			}
			listadoTaxis.Add(taxis[i].name, taxis[i]);
		}
		nombreTaxiAnterior = nombreTaxi;

		GameObject[] botones_taxis = GameObject.FindGameObjectsWithTag(tag_botones_taxi);
		for (int i = 0; i < botones_taxis.Length; i++) {
			listadoBotonesTaxi.Add(botones_taxis[i].name, botones_taxis[i].GetComponent<ControlBuyCar>());
		}
	}

	public void ActivarEntradaTaxi(string nombreTaxiAActivar) {
		nombreTaxiAnterior = nombreTaxi;
		// Choosing the taxi already shown does nothing. The previous taxi is not deactivated here;
		// it is only sent its exit animation.
		if(nombreTaxi == nombreTaxiAActivar) {return;}

		listadoBotonesTaxi[nombreTaxiAnterior].SacarResaltado();
		listadoTaxis[nombreTaxiAActivar].SetActive(true);
		listadoTaxis[nombreTaxiAActivar].GetComponent<ControlAnimacionTaxiBuyCar>().ActivarEntrada();
		listadoTaxis[nombreTaxiAnterior].GetComponent<ControlAnimacionTaxiBuyCar>().ActivarSalida();

		nombreTaxi = nombreTaxiAActivar;
	}
}
