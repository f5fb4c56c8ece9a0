// Stand-in for the Unity engine (UnityEngine): GameObject, the holder of components.
// A GameObject made while a prefab builder runs is a non-live prefab (no callbacks, not found by Find*);
// one made while a scene builder runs gets Awake/OnEnable when the whole scene is built.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal readonly Transform transformPropio;
        internal bool activoPropio = true;
        internal bool esPrefab;
        internal bool pendiente;
        internal bool conservar;
        private string etiqueta = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transformPropio = new Transform();
            transformPropio.objeto = this;
            componentes.Add(transformPropio);
            Motor.Registrar(this);
        }

        public Transform transform
        {
            get { return transformPropio; }
        }

        public string tag
        {
            get { return etiqueta; }
            set { etiqueta = value; }
        }

        public bool CompareTag(string tag)
        {
            return etiqueta == tag;
        }

        public bool activeSelf
        {
            get { return activoPropio; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!activoPropio)
                    return false;
                Transform padre = transformPropio.padre;
                return ReferenceEquals(padre, null) || padre.gameObject.activeInHierarchy;
            }
        }

        /// <summary>Activates or deactivates the object: runs Awake (first time), OnEnable or OnDisable.</summary>
        public void SetActive(bool value)
        {
            if (activoPropio == value)
                return;
            activoPropio = value;
            Motor.CambioDeActividad(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Unity 4: adds a component by class name, looked up among the loaded assemblies.</summary>
        public Component AddComponent(string className)
        {
            return AddComponent(Motor.TipoPorNombre(className));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.objeto = this;
            componentes.Add(c);
            c.AlAgregar();
            Motor.ActualizarComponente(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in componentes)
                if (c is T)
                    return (T)c;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> lista = new List<T>();
            foreach (Component c in componentes)
                if (c is T)
                    lista.Add((T)c);
            return lista.ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] todos = GetComponentsInChildren<T>();
            return todos.Length > 0 ? todos[0] : null;
        }

        /// <summary>Components of this active object and its active descendants (depth first).</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> lista = new List<T>();
            Recolectar(this, lista);
            return lista.ToArray();
        }

        private static void Recolectar<T>(GameObject go, List<T> lista) where T : Component
        {
            if (!go.activeInHierarchy)
                return;
            foreach (Component c in go.componentes)
                if (c is T)
                    lista.Add((T)c);
            foreach (Transform hijo in go.transformPropio.hijos.ToArray())
                Recolectar(hijo.gameObject, lista);
        }

        /// <summary>Calls the method of that name (private too) on every MonoBehaviour of this active object.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Motor.EnviarMensaje(this, methodName, value, options);
        }

        /// <summary>First live active object with that name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Motor.ObjetosVivos())
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] todos = FindGameObjectsWithTag(tag);
            return todos.Length > 0 ? todos[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> lista = new List<GameObject>();
            foreach (GameObject go in Motor.ObjetosVivos())
                if (go.etiqueta == tag && go.activeInHierarchy)
                    lista.Add(go);
            return lista.ToArray();
        }
    }
}
