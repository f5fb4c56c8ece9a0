// Stand-in for the Unity engine (UnityEngine): Component, Behaviour, MonoBehaviour, coroutine yield
// instructions, SendMessageOptions and the AddComponentMenu / RequireComponent attributes.
// Script callbacks (Awake, OnEnable, Start, Update, ...) are found by name, private too, as Unity messages.
using System;
using System.Collections;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public class Component : Object
    {
        internal GameObject objeto;
        internal bool despertado;

        public GameObject gameObject
        {
            get { return objeto; }
        }

        public Transform transform
        {
            get { return objeto.transform; }
        }

        internal override string ObtenerNombre()
        {
            return objeto.name;
        }

        internal override void PonerNombre(string valor)
        {
            objeto.name = valor;
        }

        public string tag
        {
            get { return objeto.tag; }
        }

        public bool CompareTag(string tag)
        {
            return objeto.CompareTag(tag);
        }

        /// <summary>Called right after the component is attached (before any callback).</summary>
        internal virtual void AlAgregar()
        {
        }

        public T GetComponent<T>() where T : Component
        {
            return objeto.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return objeto.GetComponents<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return objeto.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return objeto.GetComponentsInChildren<T>();
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            objeto.SendMessage(methodName, value, options);
        }

        // Unity 4 shortcut properties: GetComponent of that type.
        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return GetComponent<ParticleSystem>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }
    }

    public class Behaviour : Component
    {
        internal bool habilitado = true;
        /// <summary>True between the engine's OnEnable and OnDisable for this component.</summary>
        internal bool habilitadoMotor;

        public bool enabled
        {
            get { return habilitado; }
            set
            {
                if (habilitado == value)
                    return;
                habilitado = value;
                Motor.ActualizarComponente(this);
            }
        }

        /// <summary>Engine-side work when the component becomes enabled and active.</summary>
        internal virtual void AlHabilitar()
        {
        }

        /// <summary>Engine-side work when the component stops being enabled and active.</summary>
        internal virtual void AlDeshabilitar()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;

        /// <summary>Calls the parameterless method of that name after time seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            Motor.AgregarInvocacion(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Motor.CancelarInvocaciones(this, methodName);
        }

        /// <summary>Runs the routine to its first yield now; it goes on after Update in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Motor.IniciarRutina(this, routine);
        }

        /// <summary>Stops the routine started with this very enumerator (a new enumerator stops nothing).</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Motor.DetenerRutina(this, routine);
        }

        public void StopAllCoroutines()
        {
            Motor.DetenerRutina(this, null);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }

    /// <summary>A running coroutine.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour dueno;
        internal IEnumerator rutina;
        internal bool terminada;
        internal int cuadroListo;
        internal double esperaHasta;

        internal Coroutine()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    /// <summary>Recorded only: the stand-in does not add the required component.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
