using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Registro de los objetos de la escena por nombre de referencia (NombresReferencias.NOMBRES_REFERENCIAS).
/// Se obtiene con Singleton&lt;ManagerReferencias&gt;.Instance, que lo crea y lo mantiene entre escenas; los
/// objetos destruidos (por ejemplo al cargar otro nivel) se descartan al buscarlos.
/// </summary>
public class ManagerReferencias : MonoBehaviour
{
    private Dictionary<NombresReferencias.NOMBRES_REFERENCIAS, List<GameObject>> referencias = new Dictionary<NombresReferencias.NOMBRES_REFERENCIAS, List<GameObject>>();

    /// <summary>
    /// Registra el objeto bajo ese nombre; un objeto ya registrado con ese nombre no se agrega otra vez.
    /// </summary>
    public void AgregarReferencia(NombresReferencias.NOMBRES_REFERENCIAS nombre, GameObject objeto)
    {
        if (!referencias.ContainsKey(nombre))
        {
            referencias.Add(nombre, new List<GameObject>());
        }
        if (!referencias[nombre].Contains(objeto))
        {
            referencias[nombre].Add(objeto);
        }
    }

    /// <summary>
    /// Devuelve el primer objeto vivo registrado con ese nombre, o null si no hay ninguno.
    /// </summary>
    public GameObject ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS nombre)
    {
        List<GameObject> objetos = ObtenerMultiplesReferencias(nombre);
        if (objetos.Count > 0)
        {
            return objetos[0];
        }
        return null;
    }

    /// <summary>
    /// Devuelve los objetos vivos registrados con ese nombre (una lista vacía si no hay ninguno).
    /// </summary>
    public List<GameObject> ObtenerMultiplesReferencias(NombresReferencias.NOMBRES_REFERENCIAS nombre)
    {
        if (!referencias.ContainsKey(nombre))
        {
            return new List<GameObject>();
        }
        referencias[nombre].RemoveAll(objeto => objeto == null);
        return new List<GameObject>(referencias[nombre]);
    }

    /// <summary>
    /// Olvida todos los objetos registrados con ese nombre.
    /// </summary>
    public void EliminarReferencia(NombresReferencias.NOMBRES_REFERENCIAS nombre)
    {
        referencias.Remove(nombre);
    }
}
