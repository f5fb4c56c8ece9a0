// Stand-in for the vehicle physics package (Edy's Vehicle Physics): CamSmoothFollow, the camera's
// follow script. While enabled it keeps its camera at the target's position plus the offset the camera
// had from the target when it first had one; no smoothing.
using UnityEngine;

public class CamSmoothFollow : MonoBehaviour
{
	public Transform target;
	private Vector3 offset;
	private bool conOffset;

	void LateUpdate()
	{
		if (!target)
			return;
		if (!conOffset)
		{
			offset = transform.position - target.position;
			conOffset = true;
		}
		transform.position = target.position + offset;
	}
}
