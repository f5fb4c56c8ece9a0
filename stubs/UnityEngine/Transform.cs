// Stand-in for the Unity engine (UnityEngine): Transform. Position, rotation and scale are kept local to
// the parent; world values apply the parents' position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 posicionLocal = Vector3.zero;
        internal Quaternion rotacionLocal = Quaternion.identity;
        internal Vector3 escalaLocal = Vector3.one;
        internal Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();

        internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get { return posicionLocal; }
            set { posicionLocal = value; }
        }

        public Quaternion localRotation
        {
            get { return rotacionLocal; }
            set { rotacionLocal = value; }
        }

        public Vector3 localScale
        {
            get { return escalaLocal; }
            set { escalaLocal = value; }
        }

        public Vector3 position
        {
            get { return ReferenceEquals(padre, null) ? posicionLocal : padre.TransformPoint(posicionLocal); }
            set { posicionLocal = ReferenceEquals(padre, null) ? value : padre.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(padre, null) ? rotacionLocal : padre.rotation * rotacionLocal; }
            set { rotacionLocal = ReferenceEquals(padre, null) ? value : Quaternion.Inverse(padre.rotation) * value; }
        }

        /// <summary>World scale (parents' scales multiplied, rotation ignored).</summary>
        public Vector3 lossyScale
        {
            get { return ReferenceEquals(padre, null) ? escalaLocal : Vector3.Scale(padre.lossyScale, escalaLocal); }
        }

        public Transform parent
        {
            get { return padre; }
        }

        public int childCount
        {
            get { return hijos.Count; }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws ArgumentOutOfRangeException from the list in this stub,
            // whereas Unity's GetChild throws its own UnityException for a child out of bounds.
            return hijos[index];
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = posicionLocal + rotacionLocal * Vector3.Scale(escalaLocal, position);
            return ReferenceEquals(padre, null) ? p : padre.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = ReferenceEquals(padre, null) ? position : padre.InverseTransformPoint(position);
            p = Quaternion.Inverse(rotacionLocal) * (p - posicionLocal);
            return new Vector3(Dividir(p.x, escalaLocal.x), Dividir(p.y, escalaLocal.y), Dividir(p.z, escalaLocal.z));
        }

        private static float Dividir(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        /// <summary>Changes the parent keeping the world position, rotation and scale.</summary>
        public void SetParent(Transform parent)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 escala = lossyScale;
            if (!ReferenceEquals(padre, null))
                padre.hijos.Remove(this);
            padre = parent;
            if (!ReferenceEquals(parent, null))
                parent.hijos.Add(this);
            position = pos;
            rotation = rot;
            Vector3 escalaPadre = ReferenceEquals(parent, null) ? Vector3.one : parent.lossyScale;
            escalaLocal = new Vector3(Dividir(escala.x, escalaPadre.x), Dividir(escala.y, escalaPadre.y),
                Dividir(escala.z, escalaPadre.z));
            Motor.CambioDeActividad(gameObject);
        }

        /// <summary>Moves in the object's own axes (Space.Self).</summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        /// <summary>Turns the forward axis toward the point, with the world up.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direccion = worldPosition - position;
            if (direccion.sqrMagnitude > 0f)
                rotation = Quaternion.LookRotation(direccion);
        }

        /// <summary>Rotates about an axis through a world point by angle degrees.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
