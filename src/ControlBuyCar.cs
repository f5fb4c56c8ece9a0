/*
 * Drives one car button on the purchase screen. Each button reads its price and unlock state from
 * BuyCarSingleton by its GameObject name, greys out locked cars and highlights the car saved as
 * default. Awake finds the child texts, Start finds the images and shared managers, then wires the
 * click. A first click on a locked car highlights it and shows the buy prompt. A second click buys
 * it if PuntajeBuyCar reports enough money, and any click that leaves the car unlocked stores it
 * as default and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlBuyCar : MonoBehaviour 
{
	private static readonly string nombreTaxiPorDefecto = CadenaMensajes.nombre_taxi_por_defecto;
	private static readonly string tag_buy_car = CadenaMensajes.tag_buy_car;
	private static readonly string tag_imagen_resaltado = CadenaMensajes.tag_imagen_resaltado;
	
	
	/// <summary>
	/// Fully transparent, and reused to hide both the coin icon and the highlight image.
	/// </summary>
	private static readonly Color32 colorDesbloqueadoPrecio = new Color32( 0, 0, 0, 0 );
	private static readonly Color32 colorBloqueadoItem = new Color32( 140, 140, 140, 255 );
	
	/// <summary>
	/// Shared by every button and filled by the first instance that runs AsignarReferencias.
	/// </summary>
	private static PuntajeBuyCar puntaje = null;
	private static TaxiBuyManager taxiBuyManager = null;
	
	private static readonly string tag_texto_buy = CadenaMensajes.tag_texto_buy;
	private static readonly string tag_texto_precio = CadenaMensajes.tag_texto_precio;

	private static ManagerAvisosJuego aviso = null;

	private bool desbloqueado;
	
	private int valorCompra = 200;
	private string nombreTaxi = string.Empty;
	private string clave_taxi_desbloqueado = CadenaMensajes.clave_taxi_desbloqueado;
	
	private Text textoPrecio;
	private Image imagenMoneda;

	private Image imagenItem;

	private Image imagenResaltado;
	private Color colorOriginalResaltado;
	private Color colorOriginalItem;
	private Sprite spriteImagenResaltado;
	private bool estaSeleccionadoEsteBoton;

	private Text textoBuy;
	
	/// <summary>
	/// When several child texts carry the same tag, the last one found wins.
	/// </summary>
	void Awake()
	{
		nombreTaxi = name;
		Text[] textos = GetComponentsInChildren<Text>();
		
		for( int i = 0; i < textos.Length; i++ )
		{
			if( textos[i].CompareTag( tag_texto_buy ) )
			{
				textoBuy = textos[i];
			}
			else if( textos[i].CompareTag( tag_texto_precio ) )
			{
				textoPrecio = textos[i];
			}
		}
	}
	
	void Start()
	{
		AsignarReferencias();

		// The cast truncates toward zero for the money check, while the label shows the value as
		// read.
		valorCompra = (int) Singleton<BuyCarSingleton>.Instance.GetDatosVehiculo( name ).precio;

		textoPrecio.text = Singleton<BuyCarSingleton>.Instance.GetDatosVehiculo( name ).precio.ToString();
		estaSeleccionadoEsteBoton = false;
		clave_taxi_desbloqueado += this.name;

		desbloqueado = Singleton<BuyCarSingleton>.Instance.GetDatosVehiculo( nombreTaxi ).estaDesbloqueado;

		// The default taxi counts as unlocked whatever its stored flag says; only this button's
		// field changes, not the data in the singleton.
		if( nombreTaxi.CompareTo( nombreTaxiPorDefecto ) == 0 || desbloqueado  )
		{
			textoPrecio.text = string.Empty;
			imagenMoneda.sprite = null;
			imagenMoneda.color = colorDesbloqueadoPrecio;
			desbloqueado = true;
		}
		else
		{
			imagenItem.color = colorBloqueadoItem;
		}

		string nombreAutoActual = Singleton<BuyCarSingleton>.Instance.NombreAutoPorDefecto;

		// Only the button whose name equals the saved default keeps its highlight; every other one
		// clears it.
		if( nombreTaxi.CompareTo( nombreAutoActual ) != 0 )
		{
			SacarResaltado();
		}
		else
		{
			estaSeleccionadoEsteBoton = true;
		}

		if( desbloqueado )
		{
			textoBuy.text = string.Empty;
		}
		else
		{
			// A locked car hides its prompt unless it is the selected one, which keeps it visible
			// so the next click can buy.
			if( !estaSeleccionadoEsteBoton )
			{
				textoBuy.gameObject.SetActive(false);
			}
		}

		Button button = this.GetComponent<Button>();
		button.onClick.AddListener(()=>{SeleccionadoTaxi();});
	}
	
	
	private void AsignarReferencias()
	{
		// Unity's null check also treats destroyed objects as null, so these lookups run again
		// once a new scene replaces the managers.
		if( taxiBuyManager == null )
		{
			GameObject referenciaTaxiBuyManager = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.MANAGER_MODELOS_TAXIS );
			taxiBuyManager = referenciaTaxiBuyManager.GetComponent<TaxiBuyManager>();
		}

		if( puntaje == null )
		{
			puntaje = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.PUNTAJE_BUY_CAR ).GetComponent<PuntajeBuyCar>();
		}

		if( aviso == null )
		{
			aviso = Singleton<ManagerReferencias>.Instance.ObtenerReferencia( NombresReferencias.NOMBRES_REFERENCIAS.AVISO_EN_PANTALLA ).GetComponent<ManagerAvisosJuego>();
		}

		Transform[] transforms = GetComponentsInChildren<Transform>();

		imagenItem = GetComponent<Image>();
		colorOriginalItem = imagenItem.color;

		for( int i = 0; i < transforms.Length; i++ )
		{
			if( transforms[i].CompareTag( tag_buy_car ) )
			{
				imagenMoneda = transforms[i].GetComponent<Image>();
			}
			else if( transforms[i].CompareTag( tag_imagen_resaltado ) )
			{
				imagenResaltado = transforms[i].GetComponent<Image>();
				spriteImagenResaltado = imagenResaltado.sprite;
				colorOriginalResaltado = imagenResaltado.color;
			}
		}
	}
	
	/// <summary>
	/// Does nothing when this car is already selected and unlocked. For example, on a locked car
	/// priced 300, the first click restores the highlight, shows the prompt and calls
	/// ActivarEntradaTaxi. A second click with at least 300 available runs Desbloquear, then stores
	/// the car as default because desbloqueado is now true.
	/// </summary>
	public void SeleccionadoTaxi()
	{
		if( !estaSeleccionadoEsteBoton || !desbloqueado  )
		{
			
			imagenResaltado.sprite = spriteImagenResaltado;
			imagenResaltado.color = colorOriginalResaltado;

			// A purchase is only attempted on a click that arrives while this button is already
			// selected.
			if( estaSeleccionadoEsteBoton )
			{
				if( !desbloqueado )
				{
					if( puntaje.DisponeDeDineroSuficiente( valorCompra ) )
					{
						textoBuy.gameObject.SetActive(false);
						Desbloquear();
					}
					else
					{
						aviso.PlayAnimation( CadenaMensajes.buy_car_Falta_Dinero );
					}
				}
			}
			else
			{
				textoBuy.gameObject.SetActive(true);
				taxiBuyManager.ActivarEntradaTaxi( nombreTaxi );
				
			}

			if( desbloqueado )
			{
				SetThisTaxiPorDefecto();
			}

			// Set even when the money check fails, so the next click tries the purchase again.
			estaSeleccionadoEsteBoton = true;
		}
	}
	
	/// <summary>
	/// Clears only this button; other buttons keep their own state.
	/// </summary>
	public void SacarResaltado()
	{
		imagenResaltado.sprite = null;
		imagenResaltado.color = colorDesbloqueadoPrecio;
		estaSeleccionadoEsteBoton = false;
		textoBuy.gameObject.SetActive(false);
	}
	
	private void Desbloquear()
	{
		textoPrecio.text = string.Empty;
		imagenMoneda.sprite = null;
		imagenMoneda.color = colorDesbloqueadoPrecio;
		desbloqueado = true;
		imagenItem.color = colorOriginalItem;
		// The charge is handed to PuntajeBuyCar through this property rather than subtracted here.
		puntaje.Dinero_A_Descontar = valorCompra;

		textoBuy.text = string.Empty;
		// This changes the data in memory; SeleccionadoTaxi calls SetThisTaxiPorDefecto right
		// after, which runs GuardarValores.
		Singleton<BuyCarSingleton>.Instance.GetDatosVehiculo( name ).estaDesbloqueado = true;
	}

	private void SetThisTaxiPorDefecto()
	{
		Singleton<BuyCarSingleton>.Instance.NombreAutoPorDefecto = name;
		Singleton<BuyCarSingleton>.Instance.GuardarValores();
	}
}
