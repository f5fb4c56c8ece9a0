/*
 * Runs one patient from the street to the hospital. On Start it shows the street model and hides
 * the ambulance one. The player's first trigger contact swaps the models and starts the move
 * toward Target in LateUpdate. Each time the patient arrives, it posts OnEnfermoEnAmbulancia when
 * boarding or OnDarPuntaje when getting off. The listeners for OnEnfermoEnAmbulancia and
 * OnLlegoAlHospital stop the move and then resume it for the drop-off.
 */
using UnityEngine;

/// <summary>
/// Clase para controlar la lógica y estado del enfermo.
/// </summary>
public class Enfermo : MonoBehaviour
{
    private bool posteoLaNotificacion;
    private float distSeparacionAlTarget;
    /// <summary>
    /// Scaled down by 10 into the Lerp fraction below.
    /// </summary>
    private float vel = 8f;
    /// <summary>
    /// Lerp only closes a share of the gap each frame and never lands exactly on Target, so arrival
    /// is judged by this tolerance.
    /// </summary>
    private float distMinParaAlcanzarTarget = 0.55f;

    /// <summary>
    /// Whatever is assigned in the inspector is replaced in Start by the objects registered in
    /// ManagerReferencias.
    /// </summary>
    public GameObject enfermoEnAmbulanciaGO, enfermoEnCalleGO;
    /// <summary>
    /// Define si el enfermo tiene un target a seguir.
    /// </summary>
    private bool tieneTarget;
    /// <summary>
    /// Define la posición del target.
    /// </summary>
    private Vector3 target;
    /// <summary>
    /// Referencia cacheada del transform para un mejor rendimiento.
    /// </summary>
    private Transform cachedTransform;
    /// <summary>
    /// Obtiene o establece un valor que indica si el enfermo se subio a la ambulancia.
    /// </summary>
    private bool subioALaAmbulancia;
    /// <summary>
    /// Obtiene o establece un valor que indica si el enfermo se bajo de la ambulancia.
    /// </summary>
    private bool bajoDeLaAmbulancia;

    public Vector3 Target
    {
        get { return target; }
        // cachedTransform is only assigned in Start, so this setter needs Start to have run before
        // Target is set.
        set
        {
            target = value;
            cachedTransform.LookAt(value);
        }
    }

    #region Inits
    void Start()
    {
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnEnfermoEnAmbulancia);
        Singleton<ManagerNotificaciones>.Instance.AddListener(this, NombresNotificaciones.OnLlegoAlHospital);

        posteoLaNotificacion = false;
        tieneTarget = false;
        cachedTransform = transform;

        enfermoEnAmbulanciaGO = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO_EN_AMBULANCIA);
        enfermoEnCalleGO = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO_EN_CALLE);
        enfermoEnAmbulanciaGO.SetActive(false);
        enfermoEnCalleGO.SetActive(true);

        subioALaAmbulancia = false;
        bajoDeLaAmbulancia = false;
    }

    #endregion

    #region Updates
    void LateUpdate()
    {
        if (tieneTarget)
        {
            // Moves toward Target, which ManagerAmbulancia sets at the pickup and at the hospital.
            cachedTransform.position = Vector3.Lerp(cachedTransform.position, Target, (vel * Time.deltaTime) / 10);
            distSeparacionAlTarget = Vector3.Distance(cachedTransform.position, Target);

            if (distSeparacionAlTarget <= distMinParaAlcanzarTarget)
            {

                // Only one of these two flags is true at a time, and it picks which arrival
                // notification is posted.
                if (subioALaAmbulancia)
                {
                    Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnEnfermoEnAmbulancia);
                }
                else if (bajoDeLaAmbulancia)
                {
                    Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnDarPuntaje);
                }
            }

        }
    }

    #endregion

    #region Collisions
    void OnTriggerEnter(Collider other)
    {
        // Nothing in this class clears posteoLaNotificacion, so only the player's first contact
        // starts the pickup.
        if (other.CompareTag(CadenaMensajes.tagJugador) && !posteoLaNotificacion)
        {
            Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnRecogiendoEnfermo);
            posteoLaNotificacion = true;

            tieneTarget = true;

            subioALaAmbulancia = true;
            bajoDeLaAmbulancia = false;

            enfermoEnCalleGO.SetActive(false);
            enfermoEnAmbulanciaGO.SetActive(true);
        }
    }
    #endregion

    #region Delegados
    /// <summary>
    /// Stops the move and hides the ambulance model, and removes the ENFERMO reference from
    /// ManagerReferencias.
    /// </summary>
    private void OnEnfermoEnAmbulancia(Component sender)
    {
        tieneTarget = false;
        enfermoEnAmbulanciaGO.SetActive(false);

        Singleton<ManagerReferencias>.Instance.EliminarReferencia(NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO);
    }

    /// <summary>
    /// Restarts the move with the drop-off flag set, so the next arrival posts OnDarPuntaje instead
    /// of OnEnfermoEnAmbulancia.
    /// </summary>
    private void OnLlegoAlHospital(Component sender)
    {
        tieneTarget = true;

        enfermoEnAmbulanciaGO.SetActive(true);

        subioALaAmbulancia = false;
        bajoDeLaAmbulancia = true;
    }
    #endregion

    private void OnDestroy()
    {
        // Checks each manager for null first, because it may already be destroyed when this object
        // is destroyed.
        if (Singleton<ManagerNotificaciones>.Instance != null)
        {
            Singleton<ManagerNotificaciones>.Instance.RemoveListener(this, NombresNotificaciones.OnEnfermoEnAmbulancia);
            Singleton<ManagerNotificaciones>.Instance.RemoveListener(this, NombresNotificaciones.OnLlegoAlHospital);
        }

        if (Singleton<ManagerReferencias>.Instance != null)
        {
            Singleton<ManagerReferencias>.Instance.EliminarReferencia(NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO_EN_CALLE);
            Singleton<ManagerReferencias>.Instance.EliminarReferencia(NombresReferencias.NOMBRES_REFERENCIAS.ENFERMO_EN_AMBULANCIA);
        }
    }
}
