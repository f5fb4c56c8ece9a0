using UnityEngine;
/// <summary>
/// Controla la intensidad de la sirena de la ambulancia.
/// </summary>
public class LightAmbulance : MonoBehaviour {
    LensFlare flare;
    float cronometro;
    float newIntensity;

    public bool iniciaEncendido;
    public float rotSpeed = 16;
    public float rotOffset = 5.8f;
    public float maxIntensity = .4f;

    void Start ()
    {
        flare = GetComponentInChildren<LensFlare>();

        if (!iniciaEncendido)
        {
            // Starting at 1 instead of 0 moves the sine phase ahead: with the default speed and
            // offset the light begins on the dark half of its cycle, while from 0 it begins lit.
            cronometro = 1;
        }
    }

    void Update ()
    {
        cronometro += Time.deltaTime;

        // Only rotOffset is turned to radians. With the defaults the phase is cronometro * 16 +
        // 0.101.
        newIntensity = Mathf.Sin(cronometro * rotSpeed + rotOffset * Mathf.Deg2Rad) * maxIntensity;
        // Negative half of the sine is clamped to 0, so the flare is off half of each cycle.
        flare.brightness = Mathf.Clamp(newIntensity,0,maxIntensity);
    }
}
