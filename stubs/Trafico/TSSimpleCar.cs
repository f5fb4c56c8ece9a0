// Stand-in for the traffic system package (iTS, Intelligent Traffic System): TSSimpleCar. It does nothing
// here; it is only fetched and switched on and off.
using UnityEngine;

public class TSSimpleCar : MonoBehaviour
{
}
