// Stand-in for the pedestrian package's PedestrianController. It does nothing here; it is only
// fetched and switched on and off.
using UnityEngine;

public class PedestrianController : MonoBehaviour
{
}
