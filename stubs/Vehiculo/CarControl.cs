// Stand-in for the vehicle physics package (Edy's Vehicle Physics): CarControl, the car's input.
// No physics here; it keeps the inputs it is given.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public float motorInput = 0f;
	public float brakeInput = 0f;
	public bool readUserInput = true;
}
