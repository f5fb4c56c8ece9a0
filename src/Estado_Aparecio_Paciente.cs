using UnityEngine;

/// <summary>
/// Estado que se ejecuta cuando aparece un enfermo en el overworld para pedir ayuda.
/// </summary>
public class Estado_Aparecio_Paciente : Estado_Base
{
    #region Campos
    private static Estado_Aparecio_Paciente instancia;

    #endregion

    #region Inits
    /// <summary>
    /// The constructor is private, so Instancia is the only way to get this state.
    /// </summary>
    private Estado_Aparecio_Paciente()
    {
    }

    /// <summary>
    /// Obtiene el valor del estado "singleton".
    /// </summary>
    public static Estado_Aparecio_Paciente Instancia
    {
        get
        {
            // Created lazily on first access. It adds no behaviour to the base class.
            if (instancia == null)
            {
                instancia = new Estado_Aparecio_Paciente();
            }
            return instancia;
        }
    }
    #endregion
}
