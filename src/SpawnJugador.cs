using UnityEngine;

/// <summary>
/// Es el encargado de instanciar el taxi que debe aparecer en pantalla.
/// </summary>
public class SpawnJugador : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Loads the prefab by path prefix plus the default car name; a missing resource makes
		// Instantiate fail.
		string nombre = Singleton<BuyCarSingleton>.Instance.NombreAutoPorDefecto;
		GameObject taxi = Instantiate(Resources.Load<GameObject>(CadenaMensajes.nombrePathJugador + nombre)) as GameObject;
		taxi.transform.position = this.transform.position;
		taxi.transform.rotation = this.transform.rotation;
		// The marker exists only to spawn the car, so it removes itself.
		Destroy(this.gameObject);
	}
}
