// Stand-in for the Unity engine (UnityEngine): physics without simulation. Rigidbody only keeps its values.
// Each frame the engine (Motor) checks every enabled trigger Collider on an active object against the
// other enabled Colliders by their world axis-aligned bounds and sends OnTriggerEnter / OnTriggerExit.
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool habilitado = true;
        private bool disparador;

        public bool enabled
        {
            get { return habilitado; }
            set { habilitado = value; }
        }

        public bool isTrigger
        {
            get { return disparador; }
            set { disparador = value; }
        }

        /// <summary>World axis-aligned bounds (a plain Collider is a point at its object's position).</summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        /// <summary>World box around a local box (centre, size) of a transform: rotation and scale applied.</summary>
        internal static Bounds CajaMundial(Transform t, Vector3 centroLocal, Vector3 tamanoLocal)
        {
            Vector3 escala = t.lossyScale;
            Vector3 e = new Vector3(System.Math.Abs(tamanoLocal.x * escala.x), System.Math.Abs(tamanoLocal.y * escala.y),
                System.Math.Abs(tamanoLocal.z * escala.z)) * 0.5f;
            Quaternion q = t.rotation;
            Vector3 ex = q * new Vector3(e.x, 0f, 0f);
            Vector3 ey = q * new Vector3(0f, e.y, 0f);
            Vector3 ez = q * new Vector3(0f, 0f, e.z);
            Vector3 ext = new Vector3(
                System.Math.Abs(ex.x) + System.Math.Abs(ey.x) + System.Math.Abs(ez.x),
                System.Math.Abs(ex.y) + System.Math.Abs(ey.y) + System.Math.Abs(ez.y),
                System.Math.Abs(ex.z) + System.Math.Abs(ey.z) + System.Math.Abs(ez.z));
            return new Bounds(t.TransformPoint(centroLocal), ext * 2f);
        }
    }

    public class BoxCollider : Collider
    {
        private Vector3 centro = Vector3.zero;
        private Vector3 tamanoCaja = Vector3.one;

        public Vector3 center
        {
            get { return centro; }
            set { centro = value; }
        }

        public Vector3 size
        {
            get { return tamanoCaja; }
            set { tamanoCaja = value; }
        }

        public override Bounds bounds
        {
            get { return CajaMundial(transform, centro, tamanoCaja); }
        }

        /// <summary>Fits the box to the object's MeshRenderer (its `tamano`), as Unity fits it to the mesh.</summary>
        internal override void AlAgregar()
        {
            MeshRenderer malla = gameObject.GetComponent<MeshRenderer>();
            if (!ReferenceEquals(malla, null))
                tamanoCaja = malla.tamano;
        }
    }

    public class Rigidbody : Component
    {
        private Vector3 velocidad;
        private Vector3 velocidadAngular;
        private bool gravedad = true;

        public Vector3 velocity
        {
            get { return velocidad; }
            set { velocidad = value; }
        }

        public Vector3 angularVelocity
        {
            get { return velocidadAngular; }
            set { velocidadAngular = value; }
        }

        public bool useGravity
        {
            get { return gravedad; }
            set { gravedad = value; }
        }

        public void Sleep()
        {
        }

        public void WakeUp()
        {
        }
    }
}
