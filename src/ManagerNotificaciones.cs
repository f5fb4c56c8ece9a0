using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manager de notificaciones: guarda por cada nombre de notificación los componentes que se suscribieron y,
/// al postearla, le envía a cada uno un SendMessage con ese nombre y el emisor como argumento. Se obtiene con
/// Singleton&lt;ManagerNotificaciones&gt;.Instance, que lo crea y lo mantiene entre escenas.
/// </summary>
public class ManagerNotificaciones : MonoBehaviour
{
    /// <summary>
    /// Oyentes por nombre de notificación (los nombres de NombresNotificaciones).
    /// </summary>
    private Dictionary<string, List<Component>> oyentes = new Dictionary<string, List<Component>>();

    /// <summary>
    /// Suscribe el componente a la notificación. El método que la recibe se llama igual que la notificación.
    /// </summary>
    public void AddListener(Component listener, string nombreNotificacion)
    {
        if (!oyentes.ContainsKey(nombreNotificacion))
        {
            oyentes.Add(nombreNotificacion, new List<Component>());
        }
        oyentes[nombreNotificacion].Add(listener);
    }

    /// <summary>
    /// Quita la suscripción del componente a la notificación.
    /// </summary>
    public void RemoveListener(Component listener, string nombreNotificacion)
    {
        if (oyentes.ContainsKey(nombreNotificacion))
        {
            oyentes[nombreNotificacion].Remove(listener);
        }
    }

    /// <summary>
    /// Envía la notificación a los oyentes vivos; los destruidos se descartan. SendMessage llega a todos los
    /// scripts del objeto del oyente, así que los scripts de un mismo objeto comparten sus suscripciones.
    /// </summary>
    public void PostNotification(Component sender, string nombreNotificacion)
    {
        if (!oyentes.ContainsKey(nombreNotificacion))
        {
            return;
        }

        List<Component> listado = oyentes[nombreNotificacion];
        listado.RemoveAll(oyente => oyente == null);

        // Se recorre una copia: un oyente puede suscribirse o desuscribirse mientras se notifica.
        foreach (Component oyente in listado.ToArray())
        {
            oyente.SendMessage(nombreNotificacion, sender, SendMessageOptions.DontRequireReceiver);
        }
    }
}
