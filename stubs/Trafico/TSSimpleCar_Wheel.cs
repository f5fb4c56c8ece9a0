// Stand-in for the traffic system package (iTS, Intelligent Traffic System): TSSimpleCar_Wheel. It does nothing
// here; it is only fetched and switched on and off.
using UnityEngine;

public class TSSimpleCar_Wheel : MonoBehaviour
{
}
