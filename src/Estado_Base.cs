using UnityEngine;

/// <summary>
/// Clase base de todos los estados existentes de managerEnfermos.
/// </summary>
public abstract class Estado_Base : Estados_Juego
{
    #region Campos

    //Referencias a componentes.
    protected ManagerEscenaJuego managerEscena;
    protected ManagerEnfermos managerEnfermos;

    #endregion

    #region Inits
    /// <summary>
    /// Método de entrada que obtiene la referencia a la fuente, en este caso el Manager de Enfermos en cualquier
    /// estado de fsm.
    /// </summary>
    /// <param name="manager"></param>
    public virtual void Start(GameObject manager)
    {
        // Both components must be on the manager object passed in, or the fields are null for
        // every state.
        managerEscena = manager.GetComponent<ManagerEscenaJuego>();
        managerEnfermos = manager.GetComponent<ManagerEnfermos>();
    }
    #endregion

    #region Métodos De Ejecución

    /// <summary>
    /// Método para ejecutar el código de cada estado de la máquina de estados.
    /// Hay que añadir un parámetro de referencia del objeto.
    /// Necesitan una llamada a Start
    /// </summary>
    public virtual void Ejecutar(GameObject manager)
    {
    }

    /// <summary>
    /// Método que se ejecuta cuando el estado de la máquina de estado termina.
    /// </summary>
    public virtual void Salir(GameObject manager)
    {
    }
    #endregion
}
