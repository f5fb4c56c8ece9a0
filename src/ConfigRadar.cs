using UnityEngine;

/// <summary>
/// Esta clase sera la clase que tenga todos los "valores de entrada" para la construccion del radar.
/// </summary>
[System.Serializable] //me garantiza que pueda verse en el Inspector de Unity y que se pueda configurar.
public class ConfigRadar {
	/// <summary>
	/// Inspector-set options describing how one object appears on the radar.
	/// </summary>
	public string nombreTexturaObjeto; //este sera el nombre de la textura con la que va a aparecer en el radar.
	public NombresReferencias.NOMBRES_REFERENCIAS nombreReferenciaObjeto; //este sera el nombre de la referencia del objeto al que se le va a crear la referencia en el radar.
	public bool esObjetoCreadoDinamicamente = false; // esto me grantizara saber si se le debe comparar por medio de su tag al momento de buscar el tipo de textura para el objeto o por el nombre de la textura.
	public bool mostrarObjeto = true; //me permitira saber si el objeto se debe mostrar o no en el radar, puede ser que se necesite crear toda la estructura de referencias, pero que no se dibuje en el radar.
	public Vector2 sizeRelativoObjeto = new Vector2(45,45); //Este sera el valor relativo de la resolucion de la pantalla para el tamaño de la imagen del objeto en el radar.
	public bool debeDibujarSiempreObjeto = true; //me permitira saber si un objeto del juego se puede dibujar en el radar siempre o no.
	public bool debeMantenerRotacionObjetoOriginal = true; //me permitira saber si la imagen en el radar del objeto mantiene su rotacion original del juego o no, esto con el fin de poder que el mi objeto se muestre en el radar sin su rotacion original y sin rotar sobre si mismo continuamente.
};
