/*
 * Each LateUpdate turns this object toward target by a slerp fraction of deltaTime × damping, for
 * example 0.1 at 60 fps with damping 6.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At CS")]
public class SmoothLookAt : MonoBehaviour {

	public Transform target;
	private Transform _myTransform;
	public float damping = 6.0f;
	
	void Awake  () {
		_myTransform = transform;
	}
	
	void LateUpdate () {
		if (target) {
			var rotation = Quaternion.LookRotation(target.position - _myTransform.position);
			_myTransform.rotation = Quaternion.Slerp (_myTransform.rotation, rotation, Time.deltaTime * damping);
		}
	}
}
