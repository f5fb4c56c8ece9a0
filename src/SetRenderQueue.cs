/*
 * Sets the render queue of this renderer's shared materials at start, so every object using those
 * materials is affected.
 */
using UnityEngine;


// Sets the queue for the material of this renderer. 
[AddComponentMenu ("Effects/SetRenderQueue")] 

[RequireComponent(typeof(Renderer))]
public class SetRenderQueue : MonoBehaviour {

	public int[] queues;
	public int queue = 1;
	
	protected void Start() {
		if (!GetComponent<Renderer>() || !GetComponent<Renderer>().sharedMaterial || queues == null)
			return;
		
		GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
		
		// Index 0 is the main shared material, so a non-empty queues overrides queue.
		for (int i = 0; i < queues.Length && i < GetComponent<Renderer>().sharedMaterials.Length; i++) {
			GetComponent<Renderer>().sharedMaterials[i].renderQueue = queues[i];
		
		}
	}
}
