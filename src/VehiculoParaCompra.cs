/*
 * One buyable vehicle's prefab name, price and unlock flag; defaults are 100 and locked.
 */
using UnityEngine;

public class VehiculoParaCompra {
    public string nombrePrefab = string.Empty;
    public float precio = 100.0f;
    public bool estaDesbloqueado = false;

    public VehiculoParaCompra()
    {
    }
}
