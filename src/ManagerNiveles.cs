using UnityEngine;

/// <summary>
/// Clase que maneja todo lo relacionado con los niveles (bloqueo, estrellas, etc).
/// </summary>
public class ManagerNiveles : MonoBehaviour {
    #region Atributos
    /// <summary>
    /// estructura que maneja toda la informacion del final del nivel
    /// </summary>
    private struct nivel
    {
        /// <summary>
        /// Nombre del Nivel
        /// </summary>
        public string nombreNivel;
        /// <summary>
        /// Numero del nivel
        /// </summary>
        public int nroNivel;
        /// <summary>
        /// Indica si el nivel esta bloqueado o no.
        /// </summary>
        public bool bloqueado;
        /// <summary>
        /// Indica si el nivel fue superado.
        /// </summary>
        public int fueSuperado;
        /// <summary>
        /// cantidad de las estrellas.
        /// </summary>
        public int cantEstrellas;
    }
    /// <summary>
    /// Vector de los niveles de tipo nivel.
    /// </summary>
    private nivel[] niveles;
    /// <summary>
    /// Indica si ya se cargaron los datos.
    /// </summary>
    private bool cargoDatos;
    /// <summary>
    /// Cantidad de niveles en el juego.
    /// </summary>
	private int cantNiveles = 20;
    /// <summary>
    /// Indica si ya desbloqueo otro nivel.
    /// </summary>
    private bool yaDesbloqueoUnNivel;
    /// <summary>
    /// Clave en el player prefs de nivel superado 
    /// </summary>
	private string claveNivelSuperado = CadenaMensajes.clave_NivelSuperado;
    /// <summary>
    /// Clave en el player prefs del nivel desbloqueado
    /// </summary>
	private string claveNivelBloqueadoSiguiente = CadenaMensajes.clave_NivelBloqueadoSiguiente;
    /// <summary>
    /// Clave en el playerprefs de la cantidad de estrellas.
    /// </summary>
	private string claveCantEstrellas = CadenaMensajes.clave_CantEstrellas;
    /// <summary>
    /// Manager de los avisos del juego
    /// </summary>
    public ManagerAvisosJuego avisos;
    #endregion

    #region Unity
    /// <summary>
    /// Inicialización.
    /// </summary>
    void Start()
    {
        cargoDatos = yaDesbloqueoUnNivel = false;
        // The level count from BuyCarSingleton replaces the default of 20; it must be set before
        // CargarDatos sizes the array.
        cantNiveles = BuyCarSingleton.Instance.CantNiveles;
    }
    #endregion

    #region Métodos públicos
    /// <summary>
    /// Indica si se puede desbloquear otro nivel
    /// </summary>
    public void PuedeDesbloquearOtroNivel(bool puede)
    {
        // True blocks further unlocks in PuedeDesbloquearNivel, even though the name reads the
        // other way.
        yaDesbloqueoUnNivel = puede;
    }
    /// <summary>
    /// Carga los datos de los niveles si nunca se han cargado.
    /// </summary>
    public void CargarDatos()
    {
        // Data are read once; later PlayerPrefs changes are not seen until a new instance loads
        // them.
        if (cargoDatos)
            return;
        niveles = new nivel[cantNiveles];
        for (int i = 0; i < cantNiveles; ++i)
        {
            // Keys are 1-based: the key prefix plus "1" belongs to niveles[0]. A missing key reads
            // as 0, meaning not blocked.
            int aux = PlayerPrefs.GetInt(claveNivelBloqueadoSiguiente + (i + 1).ToString());
            if (aux == 1)
            {
                niveles[i].bloqueado = true;
            }
            else
            {
                niveles[i].bloqueado = false;
            }
            niveles[i].nombreNivel = claveNivelBloqueadoSiguiente + (i + 1).ToString();
            niveles[i].nroNivel = i + 1;
            niveles[i].fueSuperado = PlayerPrefs.GetInt(claveNivelSuperado + (i + 1).ToString());
            niveles[i].cantEstrellas = PlayerPrefs.GetInt(claveCantEstrellas + (i + 1).ToString());
        }
        cargoDatos = true;
        // Level 1 is always unblocked, whatever was stored.
        niveles[0].bloqueado = false;
    }

    /// <summary>
    /// Indica si puede cargar el nivel pasado por parametro
    /// </summary>
    public bool PuedeDesbloquearNivel(int nroNivel)
    {
        // Each check passed raises prioridadError; the value left when a check fails picks the
        // message below.
        int prioridadError = 0;
        CargarDatos();
        if (!yaDesbloqueoUnNivel)
        {
            prioridadError++;
            // Level 1 has no previous level, so asking to unlock it stops at 1 and reports it as
            // already unlocked.
            if (nroNivel > 1)
            {
                prioridadError++;
                // nroNivel - 2 is the index of the previous level: for level 3 it is niveles[1]. A
                // nroNivel above cantNiveles + 1 would go past the array.
                if (!niveles[nroNivel - 2].bloqueado)
                {
                    prioridadError++;
                    // Only a stored value of exactly 1 counts as passed.
                    if (niveles[nroNivel - 2].fueSuperado == 1)
                    {
                        prioridadError++;
                        avisos.PlayAnimation(CadenaMensajes.desbloqueoInicio + nroNivel.ToString() + CadenaMensajes.desbloqueoFinal);
                        return true;
                    }
                }
            }
        }
        string mensajeError = string.Empty;

        // A value of 4 only happens on the success path, which has already returned.
        switch (prioridadError)
        {
            case 0:
                {
                    mensajeError = CadenaMensajes.managerNiveles_Ya_Desbloqueo;
                } break;
            case 1:
                {
                    mensajeError = CadenaMensajes.managerNiveles_Esta_Desbloqueado;
                }
                break;
            case 2:
                {
                    mensajeError = CadenaMensajes.managerNiveles_Esta_Bloqueado_Anterior;
                }
                break;
            case 3:
                {
                    mensajeError = CadenaMensajes.managerNiveles_Falta_Superar_Anterior;
                }
                break;
        }
        avisos.PlayAnimation(mensajeError);
        return false;
    }
    #endregion
}
