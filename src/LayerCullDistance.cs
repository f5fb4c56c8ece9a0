using UnityEngine;

/// <summary>
/// Clase para indicar las distancias de cada Layer, de forma que la transición de escalas no sea drastica.
/// Se agrega a la cámara del minimapa.
/// </summary>
public class LayerCullDistance : MonoBehaviour
{
    #region Campos
    private int edificios_layer = 8;
    private int objetos_layer = 11;
    private int road_layers = 9;
    private int flora_layers = 10;
    private int chunck_layers = 13;
    #endregion

    #region Init
    void Start()
    {
        // Unity expects 32 entries, one per layer. Layers left at 0 use the camera's far clip
        // plane.
        float[] distances = new float[32];
        distances[edificios_layer] = 100;
        distances[flora_layers] = 75;
        distances[objetos_layer] = 75;
        distances[road_layers] = 110;
        distances[chunck_layers] = 135;  

        // Uses the obsolete camera shortcut property, so this needs a Camera on the same
        // GameObject.
        camera.layerCullDistances = distances;
        // Culling is by spherical distance, so turning the camera does not change what is culled.
        camera.layerCullSpherical = true;
    }
    #endregion
}
