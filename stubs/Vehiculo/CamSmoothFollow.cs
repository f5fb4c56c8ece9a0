// Stand-in for the vehicle physics package (Edy's Vehicle Physics): CamSmoothFollow, the camera's
// follow script. It keeps its target; the camera is not moved here.
using UnityEngine;

public class CamSmoothFollow : MonoBehaviour
{
	public Transform target;
}
