// Stand-in for the Unity engine (UnityEngine): audio without sound. AudioSource records its clip,
// loop and whether it is playing (a clip stops after its length unless it loops); AudioListener keeps the
// global volume and pause; AudioClip is a placeholder file under Resources.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        internal AudioClip()
        {
        }

        /// <summary>Placeholder files carry no sound: every clip lasts 0 seconds.</summary>
        public float length
        {
            get { return 0f; }
        }
    }

    public class AudioSource : Behaviour
    {
        private AudioClip clipActual;
        private bool repetir;
        private bool alDespertar = true;
        private bool reproduciendo;
        private float restante;
        private int cuadroInicio;
        private bool conTarea;

        public AudioClip clip
        {
            get { return clipActual; }
            set { clipActual = value; }
        }

        public bool loop
        {
            get { return repetir; }
            set { repetir = value; }
        }

        public bool playOnAwake
        {
            get { return alDespertar; }
            set { alDespertar = value; }
        }

        public bool isPlaying
        {
            get { return reproduciendo; }
        }

        public void Play()
        {
            Reproducir(0f);
        }

        public void PlayDelayed(float delay)
        {
            Reproducir(delay);
        }

        public void Stop()
        {
            reproduciendo = false;
        }

        /// <summary>
        /// Pause does exactly what Stop does here and keeps no playback position, unlike Unity,
        /// where a paused source can be resumed with UnPause from where it stopped.
        /// </summary>
        public void Pause()
        {
            reproduciendo = false;
        }

        private void Reproducir(float retraso)
        {
            if (ReferenceEquals(clipActual, null) || !enabled || !gameObject.activeInHierarchy)
                return;
            reproduciendo = true;
            restante = retraso + clipActual.length;
            cuadroInicio = Motor.cuadro;
            if (!conTarea)
            {
                conTarea = true;
                Motor.AgregarTarea(Avanzar);
            }
        }

        private bool Avanzar()
        {
            if (destruido || !reproduciendo)
            {
                conTarea = false;
                return false;
            }
            if (repetir || Motor.cuadro == cuadroInicio)
                return true;
            restante -= Motor.Paso;
            if (restante > 1E-05f)
                return true;
            reproduciendo = false;
            conTarea = false;
            return false;
        }

        internal override void AlHabilitar()
        {
            if (alDespertar)
                Play();
        }

        internal override void AlDeshabilitar()
        {
            reproduciendo = false;
        }
    }

    public class AudioListener : Behaviour
    {
        private static float volumenGlobal = 1f;

        public static float volume
        {
            get { return volumenGlobal; }
            set { volumenGlobal = value; }
        }

        public static bool pause { get; set; }
    }
}
