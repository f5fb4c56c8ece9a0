// Stand-in for the Unity engine (UnityEngine): UnityEngine.Object, the base of every engine object.
// A destroyed object compares equal to null and converts to false, as in Unity.
using System;

namespace UnityEngine
{
    public class Object
    {
        private static long contador;
        internal long id = ++contador;
        internal bool destruido;
        private string nombre = "";

        public string name
        {
            get { return ObtenerNombre(); }
            set { PonerNombre(value); }
        }

        internal virtual string ObtenerNombre()
        {
            return nombre;
        }

        internal virtual void PonerNombre(string valor)
        {
            nombre = valor;
        }

        private static bool EsNulo(Object o)
        {
            return ReferenceEquals(o, null) || o.destruido;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool nx = EsNulo(x), ny = EsNulo(y);
            if (nx || ny)
                return nx && ny;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !EsNulo(exists);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
                return false;
            return this == (Object)other;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        /// <summary>Destroys the object at the end of the current frame (OnDisable/OnDestroy are called then).</summary>
        public static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destruido)
                return;
            Motor.PedirDestruccion(obj);
        }

        /// <summary>Keeps a root GameObject alive across level loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).conservar = true;
        }

        /// <summary>
        /// A prefab registered with Motor.RegistrarPrefab is built again by its builder: a fresh live copy
        /// named "name(Clone)".
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return Motor.Instanciar((GameObject)original);
        }

        /// <summary>First live component of that type on an active object.</summary>
        public static Object FindObjectOfType(Type type)
        {
            Object[] todos = FindObjectsOfType(type);
            return todos.Length > 0 ? todos[0] : null;
        }

        /// <summary>Every live component of that type on active objects, in creation order.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            return Motor.Buscar(type).ToArray();
        }
    }
}
