/*
 * Holds four AudioSources assigned in the inspector and plays each on request;
 * ReproducirArranqueMotorDelay starts the engine clip after the given delay in seconds, the others
 * play immediately.
 */
using UnityEngine;

public class SonidosAmbulancia : MonoBehaviour 
{
	#region SONIDOS_INSPECTOR
	public AudioSource puerta;
	public AudioSource arranque;
	public AudioSource choqueLlevandoPeaton;
	public AudioSource ring;
	#endregion SONIDOS_INSPECTOR
	
	#region SONIDOS
	public void ReproducirArranqueMotor()
	{
		arranque.Play();
	}
	
	public void ReproducirArranqueMotorDelay(float delay)
	{
		arranque.PlayDelayed(delay);
	}
	
	public void ReproducirSonidoCerrarPuerta()
	{
		puerta.Play();
	}
	
	public void ReproducirSonidoChoqueLlevandoEnfermo()
	{
		choqueLlevandoPeaton.Play();
	}
	
	public void ReproducirSonidoRing()
	{
		ring.Play();
	}
	#endregion SONIDOS
}
