// Stand-in for the Unity engine (UnityEngine): rendering side. Nothing is drawn; components keep their
// values (a Renderer its materials). Renderer, MeshRenderer (size given by the scene in `tamano`),
// SkinnedMeshRenderer, MeshFilter, Material, Sprite, Camera, Skybox, ParticleSystem, LensFlare, Animator, RenderSettings.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private bool habilitado = true;
        private string capaOrden = "Default";

        public bool enabled
        {
            get { return habilitado; }
            set { habilitado = value; }
        }

        private Material[] materiales = new Material[0];

        /// <summary>The first of the renderer's materials, as in Unity; null when it has none.</summary>
        public Material sharedMaterial
        {
            get { return materiales.Length > 0 ? materiales[0] : null; }
            set { materiales = new Material[] { value }; }
        }

        /// <summary>A copy of the array; its materials are the renderer's own, as in Unity.</summary>
        public Material[] sharedMaterials
        {
            get { return (Material[])materiales.Clone(); }
        }

        public string sortingLayerName
        {
            get { return capaOrden; }
            set { capaOrden = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
        /// <summary>
        /// Stand-in for the mesh: its size in the object's own space, set by the scene (default zero: no mesh).
        /// `bounds` is this box at the object's position, with the object's rotation and scale applied; a
        /// BoxCollider added to the object takes this size.
        /// </summary>
        public Vector3 tamano = Vector3.zero;

        public Bounds bounds
        {
            get { return Collider.CajaMundial(transform, Vector3.zero, tamano); }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
    }

    public class Material : Object
    {
        private int cola = 2000;

        public int renderQueue
        {
            get { return cola; }
            set { cola = value; }
        }
    }

    public class Sprite : Object
    {
    }

    public class Camera : Behaviour
    {
        private float lejano = 1000f;
        private float cercano = 0.3f;
        private int mascara = -1;
        private float profundidad;
        private float campoVision = 60f;
        private float[] distanciasCapas = new float[32];
        private bool capasEsfericas;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Motor.ObjetosVivos())
                {
                    if (!go.activeInHierarchy || go.tag != "MainCamera")
                        continue;
                    foreach (Component c in go.componentes)
                    {
                        Camera camara = c as Camera;
                        if (!ReferenceEquals(camara, null) && camara.enabled)
                            return camara;
                    }
                }
                return null;
            }
        }

        public float farClipPlane { get { return lejano; } set { lejano = value; } }
        public float nearClipPlane { get { return cercano; } set { cercano = value; } }
        public int cullingMask { get { return mascara; } set { mascara = value; } }
        public float depth { get { return profundidad; } set { profundidad = value; } }
        public float fieldOfView { get { return campoVision; } set { campoVision = value; } }
        public float[] layerCullDistances { get { return (float[])distanciasCapas.Clone(); } set { distanciasCapas = (float[])value.Clone(); } }
        public bool layerCullSpherical { get { return capasEsfericas; } set { capasEsfericas = value; } }
    }

    public class Skybox : Behaviour
    {
        private Material materialCielo;

        public Material material
        {
            get { return materialCielo; }
            set { materialCielo = value; }
        }
    }

    public class ParticleSystem : Component
    {
        private float duracion = 5f;

        /// <summary>Length of the effect in seconds (settable here so a scene can give it).</summary>
        public float duration
        {
            get { return duracion; }
            set { duracion = value; }
        }

        public void Play()
        {
        }
    }

    public class LensFlare : Behaviour
    {
        private float brillo = 1f;

        public float brightness
        {
            get { return brillo; }
            set { brillo = value; }
        }
    }

    /// <summary>
    /// Records the state played and its bools. Play(name) of a clip registered with Motor.RegistrarClip sends
    /// each of the clip's event names (SendMessage) to this GameObject once the clip's length has passed
    /// (time runs only while the Animator is enabled and its object active).
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private string estado;
        private string[] eventosPendientes;
        private float restante;
        private int cuadroInicio;
        private bool conTarea;

        /// <summary>Starts that state; playing the current state again changes nothing, as in Unity.</summary>
        public void Play(string stateName)
        {
            if (stateName == estado)
                return;
            estado = stateName;
            eventosPendientes = null;
            Motor.Clip clip;
            if (!Motor.clips.TryGetValue(stateName, out clip))
                return;
            eventosPendientes = clip.eventos;
            restante = clip.duracion;
            cuadroInicio = Motor.cuadro;
            if (!conTarea)
            {
                conTarea = true;
                Motor.AgregarTarea(Avanzar);
            }
        }

        /// <summary>By state hash: 0 means the current state, which keeps playing.</summary>
        public void Play(int stateNameHash)
        {
        }

        /// <summary>Leaves recorder playback mode: nothing to do here.</summary>
        public void StopPlayback()
        {
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        private bool Avanzar()
        {
            if (destruido || eventosPendientes == null)
            {
                conTarea = false;
                return false;
            }
            if (Motor.cuadro == cuadroInicio || !enabled || !gameObject.activeInHierarchy)
                return true;
            restante -= Motor.Paso;
            if (restante > 1E-05f)
                return true;
            string[] eventos = eventosPendientes;
            eventosPendientes = null;
            conTarea = false;
            foreach (string evento in eventos)
                gameObject.SendMessage(evento, null, SendMessageOptions.RequireReceiver);
            return false;
        }
    }

    public enum FogMode
    {
        Exponential = 2
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static FogMode fogMode { get; set; }
        public static Color ambientLight { get; set; }
    }
}
