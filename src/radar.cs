/*
 * Draws a top-down radar. Markers for tracked scene objects are placed by their XZ offset from a
 * central object, over an optional street-map sprite that slides and turns with that object. Start
 * builds the central marker and one marker list per static configRadar entry, sizes the map and
 * the radar bounds, and leaves the radar faded out. OnEnable or a notification later starts two
 * self-restarting coroutines: one repositions markers, the other enables or disables the real
 * objects by distance. Patient notifications rebuild the dynamic markers, and pause, pickup and
 * end-of-level notifications stop the coroutines and fade the radar out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class radar : MonoBehaviour {

	/// <summary>
	/// Prefab instantiated for the central marker and for every object marker.
	/// </summary>
	public GameObject modeloPrefabObjetoEnRadar = null;

	/// <summary>
	/// Divisor applied to the largest marker size when shrinking the clamp area: a 28-unit marker
	/// with 2.8 pulls each edge in by 10.
	/// </summary>
	public float bordeImagenDelRadar = 2.8f;
	public bool debe_rotar_fondo_radar = true;
	public bool mostrarObjetoCentral = false;

	/// <summary>
	/// Base period: marker positions refresh every 2× this (0.09 s by default) and distance culling
	/// every 4× (0.18 s).
	/// </summary>
	public float segundos_entre_update_radar = 0.045f;


	public float max_dist_visible = 100.0f;
    private float max_dist_visible_anterior = -1.0f;
	public string nombreTexturaObjetoCentral = string.Empty;
	public Vector2 sizeRelativoObjetoCentral = new Vector2(0.08f, 0.08f);

	private GameObject parentObjetosEnRadar = null;
	private UISprite spriteObjetoCentral = null;
    private UISprite spriteCallesGPS = null;
	private UnityEngine.Transform transformObjetoCentral = null;

	public ConfigRadar[] configRadar = null;

	/// <summary>
	/// One inner list per configRadar entry marked esObjetoCreadoDinamicamente, in configRadar
	/// order; BuscarNuevosObjetosDinamicos rebuilds it.
	/// </summary>
	private List<List<ObjetoBasicoEnRadar>> listadoDeObjetosDinamicos = null;

	/// <summary>
	/// One inner list per static configRadar entry, in configRadar order, built once in Start.
	/// </summary>
	private List<List<ObjetoBasicoEnRadar>> listadoDeObjetos = null;




	private Vector3 posObjetoTemporal = Vector3.zero;
	private UIWidget contenedorFondoParaRotar = null;
	private bool dentroDelAlcanceDelRadar = false;
	/// <summary>
	/// Camera far clip plane plus 10; real objects farther than this from the central object get
	/// disabled.
	/// </summary>
	private float maximaDistanciaVisibleCamara = 0;

	/// <summary>
	/// World XZ centre of the combined level mesh bounds; the street sprite is offset from it.
	/// </summary>
	private Vector2 posCentroReferenciaCalles = Vector2.zero;
	private Vector3 posCalles = Vector3.zero;
    private readonly string nombrePathImagenesCalles = CadenaMensajes.nombrePathImagenesCalles;
    /// <summary>
    /// True when the level's NOMBRE_CALLE_GPS option equals CadenaMensajes.nombreCallesNulas; in
    /// that case no street map is loaded, rotated or moved, and the radar sprite is destroyed.
    /// </summary>
    private bool sinCalles = true;
	/// <summary>
	/// Square world-space XZ area; markers outside it are hidden unless their configuration always
	/// draws them.
	/// </summary>
	private Rect rectanguloRadar;

	/// <summary>
	/// Half extents of the radar sprite minus the marker inset; markers are clamped to the central
	/// marker ± these values.
	/// </summary>
	private Vector2 sizeRadar = Vector2.zero;

	private Vector2 maximoSizeObjetoEnRadar = Vector2.zero;


	/// <summary>
	/// Unity calls OnEnable before Start on the first activation, while animFade and the lists are
	/// still unset; this flag makes that first OnEnable do nothing.
	/// </summary>
	private bool terminoMetodoStart = false;

	private ManagerAmbulancia managerAmbulancia = null;
	private UIAtlas listadoSpritesObjetosRadar;

	private TweenAlpha animFade = null;

	void Start()
    {
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnInit);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnAparecePaciente);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnSeTerminoVidaPaciente);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPausaOn);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPausaOff);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnRecogiendoEnfermo);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnEnfermoEnAmbulancia);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnReiniciandoAmbulancia);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnLlegoAlHospital);
		Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnPorMostrarResumenFinalNivel);


		CargarImagenesObjetosSpriteRadar();

		managerAmbulancia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.JUGADOR).GetComponent<ManagerAmbulancia>();

		posCalles = Vector3.zero;




		parentObjetosEnRadar = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.ELEMENTO_PARA_CALCULAR_SIZE_RADAR);

		maximaDistanciaVisibleCamara = Camera.main.farClipPlane + 10.0f;

		spriteCallesGPS = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.CALLES_GPS).GetComponent<UISprite>();

		// Indexing option throws KeyNotFoundException if the level XML lacks NOMBRE_CALLE_GPS, so
		// every level needs that key, even one without streets.
		string nombreCalleGPS = ConfigSingleton.Instance.option[ConfigSingleton.NOMBRE_CALLE_GPS];
		string nombreAtlasDondeEstaCalle = string.Empty;
		if(nombreCalleGPS.CompareTo(CadenaMensajes.nombreCallesNulas) == 0){
			sinCalles = true;
		}
		else{
            nombreAtlasDondeEstaCalle = nombrePathImagenesCalles + ConfigSingleton.Instance.option[ConfigSingleton.NOMBRE_ATLAS];
			sinCalles = false;
		}


		if(!sinCalles)
        {
			GameObject entradaEspecificaAtlasCalles = Resources.Load<GameObject>(nombreAtlasDondeEstaCalle);

			spriteCallesGPS.atlas = entradaEspecificaAtlasCalles.GetComponent<UIAtlas>();
			spriteCallesGPS.spriteName = nombreCalleGPS;
		}




		// spriteObjetoCentral and transformObjetoCentral are only assigned here. Every position
		// method reads them, so the central marker is always built; mostrarObjetoCentral only
		// decides whether it is drawn.
		{
			GameObject objetoCentral = (GameObject)Instantiate(modeloPrefabObjetoEnRadar);
			spriteObjetoCentral = objetoCentral.GetComponent<UISprite>();
			spriteObjetoCentral.enabled = mostrarObjetoCentral;
			spriteObjetoCentral.atlas = listadoSpritesObjetosRadar;
			spriteObjetoCentral.spriteName = nombreTexturaObjetoCentral;

			spriteObjetoCentral.transform.SetParent(parentObjetosEnRadar.transform);

			spriteObjetoCentral.transform.localPosition = Vector3.zero;
			spriteObjetoCentral.transform.localRotation = parentObjetosEnRadar.GetComponent<UnityEngine.Transform>().rotation;
			spriteObjetoCentral.transform.localScale = parentObjetosEnRadar.GetComponent<UnityEngine.Transform>().localScale;
			UIAnchor ancla = spriteObjetoCentral.gameObject.AddComponent<UIAnchor>();
			ancla.runOnlyOnce = false;
			ancla.container = parentObjetosEnRadar;
			ancla.relativeOffset = Vector2.zero;

			UIStretch stretch = spriteObjetoCentral.GetComponent<UIStretch>();
			stretch.container = parentObjetosEnRadar;
			stretch.relativeSize = sizeRelativoObjetoCentral;
			stretch.style = UIStretch.Style.BasedOnHeight;


			transformObjetoCentral = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.OBJETO_REAL_CENTRAL_RADAR).GetComponent<UnityEngine.Transform>();

			// Seeds the largest marker size with the central marker; InstanciarObjetosEnElRadar
			// then grows it, per component, with every static marker before
			// InicializarDimensionesRadar uses it.
			maximoSizeObjetoEnRadar = new Vector2(spriteObjetoCentral.width, spriteObjetoCentral.height);


			spriteObjetoCentral.depth = configRadar.Length + 1;
		}
		// Order matters: markers must exist and the largest size must be known before
		// InicializarDimensionesRadar computes sizeRadar and rectanguloRadar, which
		// ActualizarObjetosEnElRadar then needs.
		InstanciarObjetosEnElRadar();
		InicializarDimensionesRadar();
		ActualizarObjetosEnElRadar();

		animFade = gameObject.AddComponent<TweenAlpha>();
		animFade.from = 0.0f;
		animFade.to = 1.0f;
		animFade.duration = 0.4f;
		// Playing the 0-to-1 fade in reverse leaves the radar transparent until OnEnable,
		// OnPausaOff or OnEnfermoEnAmbulancia plays it forward.
		animFade.PlayReverse();

		terminoMetodoStart = true;
    }
	
	private void CargarImagenesObjetosSpriteRadar(){
		GameObject unObjeto = Resources.Load<GameObject>(CadenaMensajes.nombrePathsAtlases + CadenaMensajes.nombreAtlasNGUIJuego);
		listadoSpritesObjetosRadar = unObjeto.GetComponent<UIAtlas>();
	}

	void LateUpdate()
    {
		if(!sinCalles){
			if(debe_rotar_fondo_radar){
				// Rotates the map container about the screen Z axis by the central object's yaw,
				// so the map turns with its heading; a yaw of 90° gives a 90° Z rotation.
				contenedorFondoParaRotar.transform.rotation = Quaternion.Euler(0, 0, transformObjetoCentral.rotation.eulerAngles.y);
			}
			CalcularPosicionCallesGPS();
		}
    }


	private System.Collections.IEnumerator ActualizarMarcasEnRadar(){
		ActualizarObjetosEnElRadar();
		ActualizarDistanciaVisible();
		// Restarts itself with a fresh StartCoroutine after each wait instead of looping, so
		// StopAllCoroutines during the wait ends the chain.
		yield return(new WaitForSeconds(segundos_entre_update_radar * 2.0f));
		StartCoroutine(ActualizarMarcasEnRadar ());
	}
	
	private System.Collections.IEnumerator BuscarObjetosVisibles(){
		ActivarVehiculosVisibles();
		yield return(new WaitForSeconds(segundos_entre_update_radar * 4.0f));
		StartCoroutine(BuscarObjetosVisibles ());
	}

	public float DistanciaVisibleRadar(){
		return max_dist_visible;
	}

	private void InstanciarObjetosEnElRadar(){
		listadoDeObjetos = new List<List<ObjetoBasicoEnRadar>>();
		listadoDeObjetosDinamicos = new List<List<ObjetoBasicoEnRadar>>();

		for(int i = 0; i < configRadar.Length; i++){
			if(!configRadar[i].esObjetoCreadoDinamicamente){
				List<GameObject> listadoTemporal = Singleton<ManagerReferencias>.Instance.ObtenerMultiplesReferencias(configRadar[i].nombreReferenciaObjeto);
				List<ObjetoBasicoEnRadar> listadoTemporalObjetosBasicos = new List<ObjetoBasicoEnRadar>();


				for(int j = 0; j < listadoTemporal.Count; j++){
					ObjetoBasicoEnRadar objetoTemporal = new ObjetoBasicoEnRadar();
					objetoTemporal.InicializarObjeto(listadoTemporal[j], modeloPrefabObjetoEnRadar, parentObjetosEnRadar, listadoSpritesObjetosRadar, configRadar[i].nombreTexturaObjeto, configRadar[i].sizeRelativoObjeto, configRadar[i].debeDibujarSiempreObjeto, configRadar[i].mostrarObjeto, parentObjetosEnRadar.GetComponent<UnityEngine.Transform>().localScale, configRadar[i].debeMantenerRotacionObjetoOriginal, i);
					// Only static markers widen maximoSizeObjetoEnRadar; dynamic markers built
					// later in BuscarNuevosObjetosDinamicos do not change the inset.
					maximoSizeObjetoEnRadar = Vector2.Max(maximoSizeObjetoEnRadar, objetoTemporal.GetSizeSprite());
					listadoTemporalObjetosBasicos.Add(objetoTemporal);
				}
				listadoDeObjetos.Add(listadoTemporalObjetosBasicos);
			}
		}
	}

	private void CalcularDistanciaRadarRectangular(ObjetoBasicoEnRadar obj){
		// Recentres the square on the central object on every call, so the position stored in
		// rectanguloRadar never matters; the Rect's y stands for world Z.
		rectanguloRadar.center = new Vector2(transformObjetoCentral.position.x, transformObjetoCentral.transform.position.z);
		dentroDelAlcanceDelRadar = rectanguloRadar.Contains(new Vector2(obj.GetPositionObjetoReal().x, obj.GetPositionObjetoReal().z));
		// Objects flagged to draw always keep a visible marker when out of range; that marker is
		// clamped to the radar edge below.
		if(!obj.DebeDibujarSiempre() && !dentroDelAlcanceDelRadar){
			obj.ActivarGUI(false);
			return;
		}
		obj.ActivarGUI(true);
		// A marker whose configuration says not to draw it is still activated, but it keeps its
		// last position and rotation.
		if(!obj.DebeDibujarEnRadar()){
			return;
		}

		posObjetoTemporal = Vector3.zero;
		// World X and Z offsets from the central object become GUI x and y; a central object at
		// (10, 0, 20) and an object at (40, 0, 5) give (30, -15).
		posObjetoTemporal.x = obj.GetPositionObjetoReal().x - transformObjetoCentral.position.x;
		posObjetoTemporal.y = obj.GetPositionObjetoReal().z - transformObjetoCentral.position.z;

		posObjetoTemporal.x += spriteObjetoCentral.transform.localPosition.x;
		posObjetoTemporal.y -= spriteObjetoCentral.transform.localPosition.y;

		obj.SetPositionGUI(posObjetoTemporal);
		obj.SetRotacionGUI(transformObjetoCentral.rotation.eulerAngles.y, spriteObjetoCentral.transform.position);
		// Clamping to the central marker ± sizeRadar pins far, always-drawn markers to the radar
		// border; with sizeRadar 90, a marker at x 130 ends at 90.
		obj.ClampPosicionGUI(spriteObjetoCentral.transform.localPosition.x - sizeRadar.x, spriteObjetoCentral.transform.localPosition.x + sizeRadar.x, 
		                     spriteObjetoCentral.transform.localPosition.y - sizeRadar.y, spriteObjetoCentral.transform.localPosition.y + sizeRadar.y);
	}

	private void ActualizarObjetosEnElRadar(){
		int i = 0;
		int j = 0;
		for(i = 0; i < listadoDeObjetos.Count; i++){
			for(j = 0; j < listadoDeObjetos[i].Count; j++){
				CalcularDistanciaRadarRectangular(listadoDeObjetos[i][j]);
			}
		}

		for(i = 0; i < listadoDeObjetosDinamicos.Count; i++){
			for(j = 0; j < listadoDeObjetosDinamicos[i].Count; j++){
				CalcularDistanciaRadarRectangular(listadoDeObjetosDinamicos[i][j]);
			}
		}
	}


	private void ActualizarSoloPosicionObjetosDinamicos(){
		for(int i = 0; i < listadoDeObjetosDinamicos.Count; i++){
			for(int j = 0; j < listadoDeObjetosDinamicos[i].Count; j++){
				CalcularDistanciaRadarRectangular(listadoDeObjetosDinamicos[i][j]);
			}
		}
	}

	/// <summary>
	/// Reactivating each real object before destroying its marker keeps objects that the distance
	/// culling disabled from staying disabled once the radar stops tracking them.
	/// </summary>
	public void BuscarNuevosObjetosDinamicos(){
        for (int i = 0; i < listadoDeObjetosDinamicos.Count; i++){
			for(int j = 0; j < listadoDeObjetosDinamicos[i].Count; j++){
				listadoDeObjetosDinamicos[i][j].ActivarObjetoReal(true);
				listadoDeObjetosDinamicos[i][j].Destruir();
			}
			listadoDeObjetosDinamicos[i].Clear();
		}
		listadoDeObjetosDinamicos.Clear();



		// Only dynamic configurations are rescanned; ManagerReferencias is asked again for the
		// current objects of each one.
		for(int i = 0; i < configRadar.Length; i++){
			if(configRadar[i].esObjetoCreadoDinamicamente){
				List<GameObject> listadoTemporal = Singleton<ManagerReferencias>.Instance.ObtenerMultiplesReferencias(configRadar[i].nombreReferenciaObjeto);
				List<ObjetoBasicoEnRadar> listadoTemporalObjetosBasicos = new List<ObjetoBasicoEnRadar>();

				for(int j = 0; j < listadoTemporal.Count; j++){
					ObjetoBasicoEnRadar objetoTemporal = new ObjetoBasicoEnRadar();
					objetoTemporal.InicializarObjeto(listadoTemporal[j], modeloPrefabObjetoEnRadar, parentObjetosEnRadar, listadoSpritesObjetosRadar, configRadar[i].nombreTexturaObjeto, configRadar[i].sizeRelativoObjeto, configRadar[i].debeDibujarSiempreObjeto, configRadar[i].mostrarObjeto, parentObjetosEnRadar.GetComponent<UnityEngine.Transform>().localScale, configRadar[i].debeMantenerRotacionObjetoOriginal, i);
					listadoTemporalObjetosBasicos.Add(objetoTemporal);
				}
				listadoDeObjetosDinamicos.Add(listadoTemporalObjetosBasicos);
			}
		}
		ActualizarSoloPosicionObjetosDinamicos();
	}


	

	private void InicializarDimensionesRadar(){
		spriteCallesGPS.MakePixelPerfect();
		spriteCallesGPS.transform.localPosition = Vector3.zero;
		spriteCallesGPS.depth = -1;
		GameObject referencia = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.CONTENEDOR_MASK_RADAR);
		contenedorFondoParaRotar = referencia.GetComponent<UIWidget>();

		CalcularPosicionCallesGPS();


		float anchoTile = 0;
		float largoTile = 0;
		Vector2 tileMin = Vector2.zero;
		Vector2 tileMax = Vector2.zero;
		List<GameObject> niveles = Singleton<ManagerReferencias>.Instance.ObtenerMultiplesReferencias(NombresReferencias.NOMBRES_REFERENCIAS.LEVEL);
		float cantMallas = 0;
		Bounds boundsMalla;
		// Builds the XZ bounding box of every MeshRenderer under every LEVEL reference. The box is
		// seeded from the first mesh of the first level, so that level must have at least one
		// renderer.
		for(int i = 0; i < niveles.Count; i++){
			MeshRenderer[] mallas = niveles[i].GetComponentsInChildren<MeshRenderer>();
			cantMallas += mallas.Length;
			if(i == 0){
				tileMin.x = mallas[0].bounds.min.x;
				tileMin.y = mallas[0].bounds.min.z;

				tileMax.x = mallas[0].bounds.max.x;
				tileMax.y = mallas[0].bounds.max.z;
			}
			for(int j = 0; j < mallas.Length; j++){
				boundsMalla = mallas[j].bounds;
				tileMin.x = Mathf.Min(tileMin.x, boundsMalla.min.x);
				tileMax.x = Mathf.Max(tileMax.x, boundsMalla.max.x);
				tileMin.y = Mathf.Min(tileMin.y, boundsMalla.min.z);
				tileMax.y = Mathf.Max(tileMax.y, boundsMalla.max.z);
				anchoTile += boundsMalla.size.x;
				largoTile += boundsMalla.size.z;
			}
		}
		anchoTile = anchoTile / cantMallas;
		largoTile = largoTile / cantMallas;

		// Map size is the level extent in whole units, cast toward zero: min x -250.7 and max
		// 249.3 give 249 - (-250) = 499.
		spriteCallesGPS.width = ((int)tileMax.x) - (int)tileMin.x;
		spriteCallesGPS.height = ((int)tileMax.y) - (int)tileMin.y;
		posCentroReferenciaCalles = new Vector2((tileMax.x + tileMin.x) / 2.0f, (tileMax.y + tileMin.y) / 2.0f);


		GameObject objetoRadar = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.RADAR);
		UISprite radar = objetoRadar.GetComponent<UISprite>();
		// Integer division halves the radar sprite size; a 200 by 200 radar, a 28-unit largest
		// marker and border 2.8 give sizeRadar (90, 90).
		sizeRadar = new Vector2(radar.width / 2, radar.height / 2);
		sizeRadar.x = sizeRadar.x - (maximoSizeObjetoEnRadar.x / bordeImagenDelRadar);
		sizeRadar.y = sizeRadar.y - (maximoSizeObjetoEnRadar.y / bordeImagenDelRadar);

		// The square's side is twice the larger of max_dist_visible and the camera range, e.g. 2 ×
		// max(100, 510) = 1020 world units.
		rectanguloRadar = new Rect(0, 0, 2.0f *Mathf.Max(max_dist_visible, maximaDistanciaVisibleCamara), 2.0f * Mathf.Max(max_dist_visible, maximaDistanciaVisibleCamara));

		if(sinCalles){
			Destroy(objetoRadar);
		}
	}
	private void ActualizarDistanciaVisible(){
		if(max_dist_visible != max_dist_visible_anterior){

			// Rebuilds the square from max_dist_visible alone, so at the default 100 it becomes
			// 200 by 200.
			rectanguloRadar = new Rect(0, 0, 2.0f * max_dist_visible, 2.0f * max_dist_visible);
		}
	}
	private void CalcularPosicionCallesGPS(){
		// The map moves opposite to the central object's local X and Z: with map centre (0, 0) and
		// the object at (30, _, -10), the sprite sits at (-30, 10).
		posCalles.x = posCentroReferenciaCalles.x - transformObjetoCentral.localPosition.x;
		posCalles.y = posCentroReferenciaCalles.y - transformObjetoCentral.localPosition.z;
		spriteCallesGPS.transform.localPosition = posCalles;
		spriteObjetoCentral.transform.localPosition = Vector2.zero;
	}

	private void ActivarVehiculosVisibles(){
		float dist = 0.0f;

		int i = 0;
		int j = 0;
		for(i = 0; i < listadoDeObjetos.Count; i++){
			for(j = 0; j < listadoDeObjetos[i].Count; j++){
				dist = Vector3.Distance(listadoDeObjetos[i][j].GetPositionObjetoReal(), transformObjetoCentral.position);
				// Uses full 3D distance rather than the XZ square; with a far plane of 500 the
				// cut-off is 510.
				listadoDeObjetos[i][j].ActivarObjetoReal((dist <= maximaDistanciaVisibleCamara));
			}
		}
		for(i = 0; i < listadoDeObjetosDinamicos.Count; i++){
			for(j = 0; j < listadoDeObjetosDinamicos[i].Count; j++){
				dist = Vector3.Distance(listadoDeObjetosDinamicos[i][j].GetPositionObjetoReal(), transformObjetoCentral.position);
				listadoDeObjetosDinamicos[i][j].ActivarObjetoReal((dist <= maximaDistanciaVisibleCamara));
			}
		}
	}

	public List<ObjetoBasicoEnRadar> GetObjetosConTag(NombresReferencias.NOMBRES_REFERENCIAS nombreReferenciaObjetoBuscado){
		// Each list holds only its kind of configuration, in configRadar order.
		int dinamicos = 0;
		for(int i = 0; i < configRadar.Length; i++){
			if(configRadar[i].nombreReferenciaObjeto == nombreReferenciaObjetoBuscado){
				if(!configRadar[i].esObjetoCreadoDinamicamente){
					// Example: with configs [static A, dynamic B, static C], C is found at i 2
					// with one dynamic before it, giving listadoDeObjetos[1]; B gives
					// listadoDeObjetosDinamicos[0].
					return listadoDeObjetos[i - dinamicos];
				}
				else{
					return listadoDeObjetosDinamicos[dinamicos];
				}
			}
			if(configRadar[i].esObjetoCreadoDinamicamente){
				dinamicos++;
			}
		}
		return null;
	}
	void OnEnable(){
		if(terminoMetodoStart){
			animFade.PlayForward();
			StartCoroutine(ActualizarMarcasEnRadar ());
			StartCoroutine (BuscarObjetosVisibles ());
			// Invoke calls the method by name after 0.1 s, so renaming
			// BuscarNuevosObjetosDinamicos breaks every such call; StopAllCoroutines does not
			// cancel it.
			Invoke("BuscarNuevosObjetosDinamicos", 0.1f);
		}
	}

	void OnAparecePaciente(Component sender){
		Invoke("BuscarNuevosObjetosDinamicos", 0.1f);
	}

	void OnSeTerminoVidaPaciente(Component sender){
		Invoke("BuscarNuevosObjetosDinamicos", 0.1f);
	}
	void OnPausaOn(Component sender){
		// Stops only this component's coroutines, halting both refresh chains until OnPausaOff
		// restarts them.
		StopAllCoroutines();
		animFade.PlayReverse();
	}
	void OnPausaOff(Component sender){
		StartCoroutine(ActualizarMarcasEnRadar ());
		StartCoroutine (BuscarObjetosVisibles ());
		animFade.PlayForward();
	}

	void OnRecogiendoEnfermo(Component sender){
		StopAllCoroutines();
		animFade.PlayReverse();
	}

	void OnEnfermoEnAmbulancia(Component sender){
		animFade.PlayForward();
		StartCoroutine (ActualizarMarcasEnRadar ());
		StartCoroutine (BuscarObjetosVisibles ());
		Invoke("BuscarNuevosObjetosDinamicos", 0.1f);
	}
	private void OnReiniciandoAmbulancia(Component sender){
		// A restart while carrying a patient is handled like the patient's time running out, which
		// rescans the dynamic markers.
		if (managerAmbulancia.LlevaPaciente) {
			OnSeTerminoVidaPaciente(this);
		}
	}

	void OnInit(Component sender){
		OnEnable();
	}
	void OnLlegoAlHospital(Component sender){
		OnEnable();
	}

	void OnPorMostrarResumenFinalNivel(Component sender){
		StopAllCoroutines();
		animFade.PlayReverse();
	}
}
