using UnityEngine;


public class scriptFollowOffset : MonoBehaviour {
	public Transform objetoASeguir = null;
	public Vector3 offset = Vector3.zero; 
	
	
	// Update is called once per frame
	void Update () {
		// The offset is in world space and does not rotate with the target. objetoASeguir must be
		// assigned.
		transform.position = objetoASeguir.position + offset;
	}
}
