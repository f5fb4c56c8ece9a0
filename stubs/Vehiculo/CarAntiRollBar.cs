// Stand-in for the vehicle physics package (Edy's Vehicle Physics): CarAntiRollBar. It does nothing here;
// it is only fetched and switched on and off.
using UnityEngine;

public class CarAntiRollBar : MonoBehaviour
{
}
