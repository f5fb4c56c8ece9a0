using UnityEngine;
/// <summary>
/// Clase que asigna el sorting layer al particle system de este objeto
/// </summary>
public class SortingLayerParticleSystem : MonoBehaviour 
{
	/// <summary>
	/// Nombre del sorting layer
	/// </summary>
	public string sortingLayer = "Foreground";

    /// <summary>
    /// Unity
    /// </summary>
    void Start() {
		// This needs a ParticleSystem on the same object.
		particleSystem.renderer.sortingLayerName = sortingLayer;
	}
}
