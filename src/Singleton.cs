using UnityEngine;

/*
 * Este script es para que a traves de los diferentes niveles, se respeten las configuraciones globales de cada juego como lo es por ejemplo:
 *	1. El volumen global de slos sonidos.
 *	2. El puntaje del juego
 *	3. El dinero del jugador para comprar
 *	4. Posiciones de elementos a mantenerse dentro de la parte grafica
 *	5. El nivel de dificultad del juego
 */
public class Singleton<T>: MonoBehaviour where T :MonoBehaviour {
	/// <summary>
	/// One instance and lock per T, because static fields are per closed generic type.
	/// </summary>
	private static T _instance;
	private static object _lock = new object();
	private static bool applicationIsQuitting = false;

	public static T Instance{
		get{
			// After any singleton is destroyed this returns null, so callers must allow for that
			// during shutdown.
			if(applicationIsQuitting) {
				return null;
			}
			
			lock(_lock) {
				if(_instance == null) {
					
					//Se hace una primera busqueda rapida con el metodo de unity que se usa para encontrar una instancia y si ya hay una no hay que hacer na
					_instance = (T)FindObjectOfType(typeof(T));
					
					// If more than one exists, the first one found is returned as it is, without
					// creating another.
					if ( FindObjectsOfType(typeof(T)).Length > 1 ) {
						Debug.LogError("[Singleton] Something went really wrong " +
						               " - there should never be more than 1 singleton!" +
						               " Reopenning the scene might fix it.");
						return _instance;
					}
					
					//Al llegar aqui quiere decir que no se encontro ninguna otra instancia del mismo tipo y toca crearla. Esto con el fin de evitar condiciones de carrera
					if (_instance == null) {
						GameObject singleton = new GameObject();
						_instance = singleton.AddComponent<T>();
						singleton.name = "(singleton) "+ typeof(T).ToString();
						// A singleton created here outlives scene loads.
						DontDestroyOnLoad(singleton);
					}
				}
				
				return _instance;
			}
		}
	}
	
	/// <summary>
	/// Cuando la aplicacion se estre necesitamos hacer referencia a esto.
	/// </summary>
	public void OnDestroy () {
		// The flag is static but shared only by this T, and it is set by any destroy, not only on
		// quit.
		applicationIsQuitting = true;
	}		
	
}
