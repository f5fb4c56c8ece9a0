using UnityEngine;

/// <summary>
/// Estado final de terminación de nivel, sea por victoria o por derrota.
/// Simplemente deberíamos llamar al continue de manager de screens y pasar el resumen de nivel, estadísticas y un proximo estado.
/// </summary>
public class Estado_Por_Mostrar_Resumen_Nivel : Estado_Base
{
    #region Campos
    private static Estado_Por_Mostrar_Resumen_Nivel instancia;
    #endregion

    #region Inits
    private Estado_Por_Mostrar_Resumen_Nivel()
    {
    }

    /// <summary>
    /// Obtiene el valor del estado "singleton".
    /// </summary>
    public static Estado_Por_Mostrar_Resumen_Nivel Instancia
    {
        get
        {
            if (instancia == null)
            {
                instancia = new Estado_Por_Mostrar_Resumen_Nivel();
            }
            return instancia;
        }
    }
    public override void Start(GameObject manager)
    {
        base.Start(manager);

        //Preparando un resumen de nivel.
        Singleton<ManagerNotificaciones>.Instance.PostNotification(managerEnfermos, NombresNotificaciones.OnPorMostrarResumenFinalNivel);
    }
    #endregion

    #region Ejecución y pausa

    public override void Ejecutar(GameObject manager)
    {
        base.Ejecutar(manager);
        //Verificando si todo esta dispuesto para hacer invocar el resumen del nivel o hacer pausa.
        managerEnfermos.ProcesarResumenNivel();
    }
    #endregion
}
