using UnityEngine;

/// <summary>
/// Clase de objetos que seran mostrados en el radar.
/// Este objeto llevara las propiedades de la textura que se le ha cargado al objeto.
/// </summary>
public class ObjetoBasicoEnRadar {

	private GameObject objetoReal; //es el objeto proveniente del juego que apareceria en pantalla en la parte del radar para reflejarlo.
	private UISprite spriteGUI; //es el sprite que lleva el objeto que se reflejara en la GUI.
	private GameObject objetoGUI; //es el objeto basico de NGUI, que llevara el sprite.
	private bool dibujarSiempre; //me permitira mirar si el sprite se puede o no dibujar Siempre. No sera optimo usarlo para objetos distintos al jugador.
	private UIAtlas atlas; //estrucuta que me permitira tener el atlas de mi textura a mostrar.
	private Vector2 size; //es el tamaño de la apliacacion que se tiene en la escena de NGUI, el cual se aplicara a el objeto en el radar para poderlo redimensionar.
	private bool mostrarEnRadar = true; //me indica si el objeto se debe o no mostrar en el radar por medio de su textura o no. No tiene que ver con si se crean o no sus referencias. Simplemente es un estado de control de creacion de objetos.
	private bool debeMantenerRotacionObjetoOriginal = true;

	/// <summary>
	/// Inicializars el objeto que le indicar que va a actuar como referencia en el radar.
	/// </summary>
	/// <param name="objeto_real">Objeto_real.</param>
	/// <param name="modeloGUI">Modelo GUI.</param>
	/// <param name="atlas">Atlas.</param>
	/// <param name="nombreSpriteEnAtlas">Nombre sprite en atlas.</param>
	public void InicializarObjeto(GameObject objeto_real, GameObject modeloGUI, GameObject contenedorGUI,  UIAtlas atlas, string nombreSpriteEnAtlas, Vector2 sizeRelativo, bool debe_Dibujar_Siempre, bool debeDibujarEnRadar, Vector3 localScaleParent, bool debeMantenerRotacionObjetoOriginalJuego, int depthNGUI) {
		debeMantenerRotacionObjetoOriginal = debeMantenerRotacionObjetoOriginalJuego;
		objetoReal = objeto_real;
		// The sprite is created only when it will be drawn; otherwise spriteGUI stays null.
		if(debeDibujarEnRadar) {
			objetoGUI = (GameObject)Object.Instantiate(modeloGUI);
			spriteGUI = objetoGUI.GetComponent<UISprite> ();
			spriteGUI.atlas = atlas;
			spriteGUI.spriteName = nombreSpriteEnAtlas;
			spriteGUI.transform.SetParent(contenedorGUI.transform);

			UIStretch stretch = spriteGUI.GetComponent<UIStretch>();
			stretch.container = contenedorGUI;
			stretch.relativeSize = sizeRelativo;
			// The size follows the container's height, so the marker scales with the screen.
			stretch.style = UIStretch.Style.BasedOnHeight;
			
			spriteGUI.transform.localPosition = Vector3.zero;
			objetoGUI.transform.localPosition = Vector3.zero;
			spriteGUI.transform.localScale = localScaleParent;
			// Read after the stretch and scale are set; GetSizeSprite returns this.
			size = new Vector2(spriteGUI.width, spriteGUI.height);
			if(!debeMantenerRotacionObjetoOriginal) {
				spriteGUI.transform.localRotation = Quaternion.identity;
			}
			spriteGUI.depth = depthNGUI;
		}
		dibujarSiempre = debe_Dibujar_Siempre;
		mostrarEnRadar = debeDibujarEnRadar;
	}

	/// <summary>
	/// Gira la imagen en el radar de acuerdo a la rotacion del objeto en el mapa.
	/// </summary>
	/// <param name="angulo">Angulo.</param>
	/// <param name="center">Center.</param>
	public void SetRotacionGUI(float angulo, Vector3 center) {
		if(objetoReal == null) {return;}//hubo un error se controla la excepcion
		if(mostrarEnRadar) { //se le pregunta si el objeto se va a mostrara en el radar
			if(debeMantenerRotacionObjetoOriginal) {
				// Converts the world yaw to a screen angle, then turns it around the radar center
				// by angulo.
				spriteGUI.transform.rotation = Quaternion.Euler (0f, 0f, -objetoReal.transform.rotation.eulerAngles.y);
				spriteGUI.transform.RotateAround(center, new Vector3(0.0f, 0.0f, 1.0f), angulo);
			} 
			else {
				// Orbits the center, then resets its own rotation so the icon stays upright.
				spriteGUI.transform.RotateAround(center, new Vector3(0.0f, 0.0f, 1.0f), angulo);
				//Valida la rotacion a ceor que registre al momento de moverse.
				spriteGUI.transform.localRotation = Quaternion.identity;
			}
		}
	}

	/// <summary>
	/// Coloca la posicion del objeto en el radar.
	/// </summary>
	/// <param name="pos">Position.</param>
	public void SetPositionGUI(Vector3 pos) {
		if(mostrarEnRadar) { //se le pregunta si el objeto se va a mostrara en el radar
			spriteGUI.transform.localPosition = pos; //se coloca la posicion del objeto en el radar.
		}
	}

	/// <summary>
	/// Coloca la posicion del objeto en el radar.
	/// </summary>
	public void SetPositionGUI(float x, float y, float z) {
		if(mostrarEnRadar) { //se le pregunta si el objeto se va a mostrara en el radar
			SetPositionGUI(new Vector3(x, y, z));
		}
	}
	
	/// <summary>
	/// Obtiene la posicion del objeto proveniente del juego.
	/// </summary>
	/// <returns>The position objeto real.</returns>
	public Vector3 GetPositionObjetoReal() {
		// A destroyed real object hides its marker and reports the origin.
		if(objetoReal != null) {
			return  objetoReal.transform.position;
		}
		//si el objeto resulta nulo se desactiva automaticamente
		if(objetoGUI != null) {
			objetoGUI.SetActive (false);
		}
		return Vector3.zero;
	}

	/// <summary>
	/// Activar la imagen del objeto GUI.
	/// Si "debe_Activar" es False se desactivara su gráfico.
	/// Si "debe_Activar" es True se activara su gráfico.
	/// </summary>
	/// <param name="debe_Activar">If set to <c>true</c> debe_ activar.</param>
	public void ActivarGUI(bool debe_Activar) {
		if(mostrarEnRadar) { //se le pregunta si el objeto se va a mostrara en el radar ya que necesito tenerle guardado la referencia
			spriteGUI.enabled = debe_Activar;
		}
	}
	
	/// <summary>
	/// Activar la referencia del objeto real.
	/// Si "debe_Activar" es False se desactivara toda su modelo de referencia.
	/// Si "debe_Activar" es True se activara toda su modelo de referencia.
	/// </summary>
	/// <param name="debe_Activar">If set to <c>true</c> debe_ activar.</param>
	public void ActivarObjetoReal(bool debe_Activar) {
		if(objetoReal != null) { //algunas veces se elminan objetos si que se lleguen a eliminar sus referencias
			objetoReal.SetActive (debe_Activar);
		}
	}

	/// <summary>
	/// Activa la validacion para saber si se debe o no mostrar Siempre.
	/// </summary>
	/// <returns><c>true</c>, if _ dibujar_ siempre was debed, <c>false</c> otherwise.</returns>
	public bool DebeDibujarSiempre() {
		return dibujarSiempre;
	}

	/// <summary>
	/// Me indica con una variable logica si el objeto se debe o no mostrar en el radar.
	/// </summary>
	/// <returns><c>true</c>, if _ dibujar_en_radar was debed, <c>false</c> otherwise.</returns>
	public bool DebeDibujarEnRadar() {
		return mostrarEnRadar;
	}

	public void Destruir() {
		if(mostrarEnRadar) {
			// Only the sprite is destroyed; the real object is simply released.
			Object.Destroy (spriteGUI.gameObject);
		}
		objetoReal = null;
	}

	public bool CompararTag(string tagBuscado) {
		// Throws if the real object is gone.
		return objetoReal.CompareTag(tagBuscado);
	}

	/// <summary>
	/// Obtiene el tamaño de la imagen asociada del sprite o un Vector de peso "1" si no se encuentra el sprite.
	/// </summary>
	/// <returns>The size sprite.</returns>
	public Vector2 GetSizeSprite() {
		if(spriteGUI != null) {
			return size;
		}
		// Gives (1,1) when no sprite was created.
		return Vector2.one;
	}

	/// <summary>
	/// Clamps the posicion GUI en el radar.
	/// </summary>
	/// <param name="valorMinX">Valor minium x.</param>
	/// <param name="valorMaxX">Valor max x.</param>
	/// <param name="valorMinY">Valor minim y.</param>
	/// <param name="valorMaxY">Valor max y.</param>
	public void ClampPosicionGUI(float valorMinX, float valorMaxX, float valorMinY, float valorMaxY) {
		if(mostrarEnRadar) { //se le pregunta si el objeto se va a mostrara en el radar
			Vector3 pos = spriteGUI.transform.localPosition;
			pos.x = Mathf.Clamp(pos.x, valorMinX, valorMaxX);
			pos.y = Mathf.Clamp(pos.y, valorMinY, valorMaxY);
			spriteGUI.transform.localPosition = pos; //se coloca la posicion del objeto en el radar.
		}
	}

	public void ActivarFade() {

	}
}
