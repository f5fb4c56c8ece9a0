using UnityEngine;
/// <summary>
/// Estado donde un enfermo espera a ser llamado por el hospital.
/// </summary>
public class Estado_En_Espera : Estado_Base
{
    #region Campos
    /// <summary>
    /// The states are shared singletons, so their fields keep their values across uses and across
    /// scenes.
    /// </summary>
    private static Estado_En_Espera instancia;
    private float timer;
    /// <summary>
    /// Obtiene o establece un valor que indica el tiempo en el que el enfermo debe estar esperando
    /// para ser apagado.
    /// </summary>
    private float tiempoMaxEspera;
    private bool posteoNotificacion;
    private bool primeraLlamada = true;
    #endregion

    #region Inits
    private Estado_En_Espera()
    {
    }

    /// <summary>
    /// Getter que puede utilizarse para obtener una instancia del estado en_espera.
    /// </summary>
    public static Estado_En_Espera Instancia
    {
        get
        {
            if (instancia == null)
            {
                instancia = new Estado_En_Espera();
            }
            return instancia;
        }
    }
    public override void Start(GameObject manager)
    {
        base.Start(manager);

        posteoNotificacion = false;

        // The first wait is 35% of the normal interval. With an interval of 20 s, the first
        // patient comes after 7 s.
        if (primeraLlamada)
        {
            tiempoMaxEspera = managerEnfermos.tiempoDeEsperaEntreSpawns * .35f;
            primeraLlamada = false;
        }
        else
        {
            tiempoMaxEspera = managerEnfermos.tiempoDeEsperaEntreSpawns;
            // The timer is reset only on later entries; the first wait counts from the timer's
            // initial zero.
            timer = 0;
        }
    }
    #endregion

    #region Update
    public override void Ejecutar(GameObject manager)
    {
        timer += Time.deltaTime;

        // Posted only once per entry into this state; a new Start call is needed before it is
        // posted again.
        if (timer >= tiempoMaxEspera && !posteoNotificacion)
        {
            //Notificamos, pero sin utilizar argumentos. En aparición de enfermo también recomparamos la salud de los heridos.
            Singleton<ManagerNotificaciones>.Instance.PostNotification(managerEnfermos, NombresNotificaciones.OnAparecePaciente);
            posteoNotificacion = true;
        }
    }

    #endregion


}
