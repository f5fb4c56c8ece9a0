/*
 * Loads audio clips from Resources into a static dictionary keyed by enum value and shared by all
 * instances, so any code can fetch a clip through ObtenerAudioClip.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControladorAudio : MonoBehaviour
{
	public enum NOMBRES_CLIPS_AUDIO
	{
		ARRANQUE = 0,
		BOTON_CLIC = 1,
		CERRAR_PUERTA = 2,
		CRASH = 3,
		MONEDAS_CHOQUE = 4,
		MUSICA_ESPERANDO_PACIENTE = 5,
		MUSICA_LLEVANDO_PACIENTE =6 ,
		SIRENA = 7,
		START = 8,
		SONIDO_MONEDAS = 9,
		SPLASH_AGUA = 10,
		RING_PHONE = 11,
		MONEDAS_PERDIO = 12,
	};

	private static AudioSource oneShot;
	private static AudioSource loop;
	
	private readonly static string pathAudio = CadenaMensajes.nombrePathAudio;
	private static Dictionary<NOMBRES_CLIPS_AUDIO, AudioClip> clipsAudio = new Dictionary<NOMBRES_CLIPS_AUDIO, AudioClip>();

	void Awake()
	{
		Init();
	}

	static void Init()
	{
		int cantAudios = int.Parse( ConfigSingleton.Instance.option[ ConfigSingleton.CANT_CLIPS_AUDIO ] );
		string auxAudioName = string.Empty;
		NOMBRES_CLIPS_AUDIO enumName = NOMBRES_CLIPS_AUDIO.ARRANQUE;

		for( int i = 0; i < cantAudios; i++ )
		{
			// Config entry i fills enum value i: with a count of 3, entries 0, 1 and 2 become
			// ARRANQUE, BOTON_CLIC and CERRAR_PUERTA.
			auxAudioName = pathAudio + ConfigSingleton.Instance.option[ CadenaMensajes.nombreBaseAudio + i ];

			clipsAudio[ enumName ] = Resources.Load<AudioClip>( auxAudioName );

			enumName++;
		}
	}

	public static AudioClip ObtenerAudioClip( NOMBRES_CLIPS_AUDIO nombre )
	{
		// Allows clips to be requested before any ControladorAudio has run Awake. A later Awake
		// (the next level) loads the clips again over the same keys.
		if( clipsAudio.Count == 0 )
		{
			Init();
		}

		// The dictionary indexer throws KeyNotFoundException for a name beyond the configured
		// count.
		return clipsAudio[nombre];
	}
}
