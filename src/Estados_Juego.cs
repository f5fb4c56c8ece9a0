using UnityEngine;

/// <summary>
/// Interfaz de los estados de la máquina de estados de managerEnfermos. Cada método recibe el GameObject
/// del manager.
/// </summary>
public interface Estados_Juego
{
    /// <summary>
    /// Entrada al estado.
    /// </summary>
    void Start(GameObject manager);

    /// <summary>
    /// Se ejecuta en cada frame mientras el estado está activo.
    /// </summary>
    void Ejecutar(GameObject manager);

    /// <summary>
    /// Salida del estado.
    /// </summary>
    void Salir(GameObject manager);
}
