// Stand-in for the traffic system package (iTS, Intelligent Traffic System): TSNavigation. It does nothing
// here; it is only fetched and switched on and off.
using UnityEngine;

public class TSNavigation : MonoBehaviour
{
}
