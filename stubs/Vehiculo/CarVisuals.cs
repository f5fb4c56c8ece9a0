// Stand-in for the vehicle physics package (Edy's Vehicle Physics): CarVisuals. It does nothing here;
// it is only fetched and switched on and off.
using UnityEngine;

public class CarVisuals : MonoBehaviour
{
}
