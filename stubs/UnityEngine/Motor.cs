// Stand-in for the Unity engine (UnityEngine): Motor, the host's side of the engine (scenes, prefabs,
// animation clips, time, keys) and the engine's own loop: lifecycle callbacks, SendMessage, Invoke,
// coroutines, trigger checks, deferred destruction and level loading.
//
// Each frame: Start of scripts not yet started, trigger checks, Update, due Invokes, coroutines and timed
// engine work (audio, animation clips), LateUpdate, deferred Destroys (OnDisable/OnDestroy), then a
// pending level load. An exception thrown by a script callback is printed and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        /// <summary>Fixed frame step in seconds (Time.deltaTime).</summary>
        public static float Paso = 0.02f;

        internal sealed class Clip
        {
            internal float duracion;
            internal string[] eventos;
        }

        private sealed class Construccion
        {
            internal bool vivo;
            internal readonly List<GameObject> objetos = new List<GameObject>();
        }

        private sealed class Invocacion
        {
            internal MonoBehaviour dueno;
            internal string nombre;
            internal double cuando;
            internal long orden;
        }

        private const double Tolerancia = 1E-05;

        private static readonly List<string> nombresEscenas = new List<string>();
        private static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Func<GameObject>> constructoresPrefab = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<GameObject, Func<GameObject>> constructorDePrefab = new Dictionary<GameObject, Func<GameObject>>(ReferenceEqualityComparer.Instance);
        internal static readonly Dictionary<string, Clip> clips = new Dictionary<string, Clip>();

        private static readonly List<GameObject> objetos = new List<GameObject>();
        private static readonly List<Construccion> construcciones = new List<Construccion>();
        private static readonly List<Object> porDestruir = new List<Object>();
        private static readonly List<Invocacion> invocaciones = new List<Invocacion>();
        private static readonly List<Coroutine> rutinas = new List<Coroutine>();
        private static readonly List<Func<bool>> tareas = new List<Func<bool>>();
        private static Dictionary<(long, long), (Collider, Collider)> contactos = new Dictionary<(long, long), (Collider, Collider)>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> metodos = new Dictionary<(Type, string), MethodInfo[]>();
        private static readonly Dictionary<string, Type> tipos = new Dictionary<string, Type>();

        private static readonly HashSet<KeyCode> teclasPorBajar = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> teclasPorSubir = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> teclasAbajo = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> teclasArriba = new HashSet<KeyCode>();

        internal static int cuadro;
        internal static double tiempo;
        private static double tiempoPedido;
        private static long ordenInvocacion;
        internal static string escenaActual = "";
        internal static string escenaPendiente;

        /// <summary>True once the game called Application.Quit.</summary>
        public static bool PidioSalir { get; internal set; }

        // ---------------------------------------------------------------- host API

        /// <summary>Registers a scene builder; the registration order is the build index.</summary>
        public static void RegistrarEscena(string nombre, Action construir)
        {
            if (!escenas.ContainsKey(nombre))
                nombresEscenas.Add(nombre);
            escenas[nombre] = construir;
        }

        /// <summary>Registers a prefab builder under its Resources path.</summary>
        public static void RegistrarPrefab(string ruta, Func<GameObject> construir)
        {
            constructoresPrefab[ruta] = construir;
        }

        /// <summary>An Animator state: duracion seconds after Animator.Play(estado), each evento is sent
        /// (SendMessage) to the Animator's GameObject.</summary>
        public static void RegistrarClip(string estado, float duracion, params string[] eventos)
        {
            clips[estado] = new Clip { duracion = duracion, eventos = eventos };
        }

        /// <summary>Loads a scene now: destroys every root not kept by DontDestroyOnLoad, then builds it.</summary>
        public static void CargarEscena(string nombre)
        {
            Destrucciones();
            CargarAhora(nombre);
        }

        /// <summary>Runs frames of Paso until that much time has passed (stops if the game asked to quit).</summary>
        public static void Avanzar(float segundos)
        {
            tiempoPedido += segundos;
            while (tiempo + Tolerancia < tiempoPedido && !PidioSalir)
                Cuadro();
            if (tiempo > tiempoPedido)
                tiempoPedido = tiempo;
        }

        /// <summary>Input.GetKeyDown(tecla) is true during the next frame.</summary>
        public static void PresionarTecla(KeyCode tecla)
        {
            teclasPorBajar.Add(tecla);
        }

        /// <summary>Input.GetKeyUp(tecla) is true during the next frame.</summary>
        public static void SoltarTecla(KeyCode tecla)
        {
            teclasPorSubir.Add(tecla);
        }

        // ---------------------------------------------------------------- frame

        private static void Cuadro()
        {
            cuadro++;
            tiempo += Paso;
            teclasAbajo.UnionWith(teclasPorBajar);
            teclasPorBajar.Clear();
            teclasArriba.UnionWith(teclasPorSubir);
            teclasPorSubir.Clear();

            foreach (MonoBehaviour mb in Scripts())
                if (Vigente(mb) && !mb.iniciado)
                    Iniciar(mb);
            RevisarDisparadores();
            foreach (MonoBehaviour mb in Scripts())
            {
                if (!Vigente(mb))
                    continue;
                if (!mb.iniciado)
                    Iniciar(mb);
                if (Vigente(mb))
                    Llamar(mb, "Update");
            }
            Invocaciones();
            Rutinas();
            Tareas();
            foreach (MonoBehaviour mb in Scripts())
                if (Vigente(mb) && mb.iniciado)
                    Llamar(mb, "LateUpdate");
            Destrucciones();
            if (escenaPendiente != null)
            {
                string nombre = escenaPendiente;
                escenaPendiente = null;
                CargarAhora(nombre);
            }
            teclasAbajo.Clear();
            teclasArriba.Clear();
        }

        private static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> lista = new List<MonoBehaviour>();
            foreach (GameObject go in objetos.ToArray())
                foreach (Component c in go.componentes)
                    if (c is MonoBehaviour)
                        lista.Add((MonoBehaviour)c);
            return lista;
        }

        private static bool Vigente(MonoBehaviour mb)
        {
            GameObject go = mb.objeto;
            return !mb.destruido && mb.despertado && mb.habilitado && !go.pendiente && go.activeInHierarchy;
        }

        private static void Iniciar(MonoBehaviour mb)
        {
            mb.iniciado = true;
            Llamar(mb, "Start");
        }

        internal static void AgregarTarea(Func<bool> tarea)
        {
            tareas.Add(tarea);
        }

        private static void Tareas()
        {
            foreach (Func<bool> tarea in tareas.ToArray())
                if (!tarea())
                    tareas.Remove(tarea);
        }

        // ---------------------------------------------------------------- objects, construction, lifecycle

        internal static IEnumerable<GameObject> ObjetosVivos()
        {
            return objetos.ToArray().Where(go => !go.destruido);
        }

        internal static void Registrar(GameObject go)
        {
            Construccion c = construcciones.Count > 0 ? construcciones[construcciones.Count - 1] : null;
            if (c != null && !c.vivo)
            {
                go.esPrefab = true;
                c.objetos.Add(go);
                return;
            }
            objetos.Add(go);
            if (c != null)
            {
                go.pendiente = true;
                c.objetos.Add(go);
            }
        }

        /// <summary>Runs a builder; live objects it makes wait for Despertar, others become prefabs.</summary>
        private static GameObject Construir(bool vivo, Func<GameObject> constructor, out List<GameObject> creados)
        {
            Construccion c = new Construccion { vivo = vivo };
            construcciones.Add(c);
            GameObject raiz;
            try
            {
                raiz = constructor();
            }
            finally
            {
                construcciones.Remove(c);
            }
            creados = c.objetos;
            return raiz;
        }

        /// <summary>Awake/OnEnable of built objects in creation order (or later, with an enclosing scene).</summary>
        private static void Despertar(List<GameObject> creados)
        {
            Construccion exterior = construcciones.Count > 0 ? construcciones[construcciones.Count - 1] : null;
            if (exterior != null && exterior.vivo)
            {
                exterior.objetos.AddRange(creados);
                return;
            }
            foreach (GameObject go in creados)
                go.pendiente = false;
            foreach (GameObject go in creados)
                ActualizarObjeto(go);
        }

        private static bool Procesable(GameObject go)
        {
            return !go.esPrefab && !go.pendiente && !go.destruido;
        }

        /// <summary>Brings each component of one object to its state: Awake once active, OnEnable/OnDisable.</summary>
        private static void ActualizarObjeto(GameObject go)
        {
            if (!Procesable(go))
                return;
            foreach (Component c in go.componentes.ToArray())
                ActualizarComponente(c);
        }

        internal static void ActualizarComponente(Component c)
        {
            GameObject go = c.objeto;
            if (c.destruido || !Procesable(go))
                return;
            if (go.activeInHierarchy && !c.despertado)
            {
                c.despertado = true;
                if (c is MonoBehaviour)
                    Llamar(c, "Awake");
            }
            Behaviour b = c as Behaviour;
            if (b == null || c.destruido)
                return;
            bool activo = b.habilitado && go.activeInHierarchy && !go.destruido;
            if (activo && !b.habilitadoMotor)
            {
                b.habilitadoMotor = true;
                b.AlHabilitar();
                if (c is MonoBehaviour)
                    Llamar(c, "OnEnable");
            }
            else if (!activo && b.habilitadoMotor)
            {
                b.habilitadoMotor = false;
                b.AlDeshabilitar();
                if (c is MonoBehaviour)
                    Llamar(c, "OnDisable");
            }
        }

        /// <summary>After SetActive or a change of parent: the object and its descendants, then coroutines of
        /// objects now inactive end, as in Unity.</summary>
        internal static void CambioDeActividad(GameObject go)
        {
            if (!Procesable(go))
                return;
            ActualizarArbol(go);
            if (!go.activeInHierarchy)
                foreach (Coroutine r in rutinas)
                    if (r.dueno.destruido || !r.dueno.objeto.activeInHierarchy)
                        r.terminada = true;
        }

        private static void ActualizarArbol(GameObject go)
        {
            ActualizarObjeto(go);
            foreach (Transform hijo in go.transform.hijos.ToArray())
                ActualizarArbol(hijo.gameObject);
        }

        internal static List<Object> Buscar(Type tipo)
        {
            List<Object> lista = new List<Object>();
            foreach (GameObject go in objetos.ToArray())
            {
                if (go.destruido || go.pendiente || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.componentes)
                    if (tipo.IsInstanceOfType(c))
                        lista.Add(c);
            }
            return lista;
        }

        // ---------------------------------------------------------------- prefabs

        internal static GameObject Prefab(string ruta)
        {
            GameObject prefab;
            if (prefabs.TryGetValue(ruta, out prefab))
                return prefab;
            Func<GameObject> constructor;
            if (!constructoresPrefab.TryGetValue(ruta, out constructor))
                return null;
            List<GameObject> creados;
            prefab = Construir(false, constructor, out creados);
            prefabs[ruta] = prefab;
            constructorDePrefab[prefab] = constructor;
            return prefab;
        }

        /// <summary>Instantiate builds a fresh copy of a registered prefab with its builder.</summary>
        internal static GameObject Instanciar(GameObject original)
        {
            List<GameObject> creados;
            // The copy is made by running the prefab's builder again, not by cloning the original,
            // so changes made to the prefab object after it was built never reach the copy. An
            // object that is not a registered prefab throws KeyNotFoundException here, while
            // Unity's Instantiate copies any object as it currently is.
            GameObject raiz = Construir(true, constructorDePrefab[original], out creados);
            raiz.name = original.name + "(Clone)";
            Despertar(creados);
            return raiz;
        }

        // ---------------------------------------------------------------- destruction and levels

        internal static void PedirDestruccion(Object obj)
        {
            if (!porDestruir.Contains(obj))
                porDestruir.Add(obj);
        }

        private static void Destrucciones()
        {
            while (porDestruir.Count > 0)
            {
                Object[] lista = porDestruir.ToArray();
                porDestruir.Clear();
                foreach (Object o in lista)
                    DestruirAhora(o);
            }
        }

        private static void DestruirAhora(Object o)
        {
            if (o.destruido)
                return;
            GameObject go = o as GameObject;
            if (!ReferenceEquals(go, null))
            {
                DestruirObjeto(go);
                return;
            }
            Component c = (Component)o;
            Deshabilitar(c);
            if (c.despertado && c is MonoBehaviour)
                Llamar(c, "OnDestroy");
            c.destruido = true;
            c.objeto.componentes.Remove(c);
        }

        /// <summary>OnDisable of an enabled Behaviour that is going away.</summary>
        private static void Deshabilitar(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.habilitadoMotor)
            {
                b.habilitadoMotor = false;
                b.AlDeshabilitar();
                if (c is MonoBehaviour)
                    Llamar(c, "OnDisable");
            }
        }

        private static void DestruirObjeto(GameObject raiz)
        {
            List<GameObject> arbol = new List<GameObject>();
            Recorrer(raiz, arbol);
            foreach (GameObject go in arbol)
            {
                foreach (Component c in go.componentes.ToArray())
                    Deshabilitar(c);
            }
            foreach (GameObject go in arbol)
                foreach (Component c in go.componentes.ToArray())
                    if (c.despertado && !c.destruido && c is MonoBehaviour)
                        Llamar(c, "OnDestroy");
            foreach (GameObject go in arbol)
            {
                go.destruido = true;
                foreach (Component c in go.componentes)
                    c.destruido = true;
                objetos.Remove(go);
            }
            Transform padre = raiz.transform.padre;
            if (!ReferenceEquals(padre, null))
                padre.hijos.Remove(raiz.transform);
        }

        private static void Recorrer(GameObject go, List<GameObject> arbol)
        {
            arbol.Add(go);
            foreach (Transform hijo in go.transform.hijos.ToArray())
                Recorrer(hijo.gameObject, arbol);
        }

        internal static int IndiceEscena(string nombre)
        {
            return nombresEscenas.IndexOf(nombre);
        }

        private static void CargarAhora(string nombre)
        {
            Action construir;
            if (!escenas.TryGetValue(nombre, out construir))
            {
                Debug.LogError("Level '" + nombre + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objetos.ToArray())
                if (!go.destruido && ReferenceEquals(go.transform.padre, null) && !go.conservar)
                    DestruirObjeto(go);
            Destrucciones();
            escenaActual = nombre;
            List<GameObject> creados;
            Construir(true, () => { construir(); return null; }, out creados);
            Despertar(creados);
        }

        // ---------------------------------------------------------------- messages

        private static MethodInfo[] Metodos(Type tipo, string nombre)
        {
            MethodInfo[] lista;
            if (metodos.TryGetValue((tipo, nombre), out lista))
                return lista;
            List<MethodInfo> encontrados = new List<MethodInfo>();
            for (Type t = tipo; t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == nombre && m.GetParameters().Length <= 1)
                        encontrados.Add(m);
            lista = encontrados.ToArray();
            metodos[(tipo, nombre)] = lista;
            return lista;
        }

        /// <summary>Calls a parameterless callback by name, if the script has one.</summary>
        private static bool Llamar(Component c, string nombre)
        {
            foreach (MethodInfo m in Metodos(c.GetType(), nombre))
            {
                if (m.GetParameters().Length == 0)
                {
                    // The return value is dropped, so a Start declared as IEnumerator never runs
                    // its body here, because an iterator runs nothing until MoveNext. Unity runs
                    // such a Start as a coroutine.
                    Ejecutar(m, c, null);
                    return true;
                }
            }
            return false;
        }

        private static void Ejecutar(MethodInfo m, Component c, object[] argumentos)
        {
            try
            {
                m.Invoke(c, argumentos);
            }
            catch (TargetInvocationException ex)
            {
                Imprimir(ex.InnerException);
            }
        }

        /// <summary>Prints an exception thrown by game code, as Unity's console would.</summary>
        internal static void Imprimir(Exception ex)
        {
            Console.Out.WriteLine(ex.ToString());
        }

        /// <summary>SendMessage: every MonoBehaviour of an active object, one method of that name each; a
        /// method with no parameter is called without the value.</summary>
        internal static void EnviarMensaje(GameObject go, string nombre, object valor, SendMessageOptions opciones)
        {
            if (go.destruido || !go.activeInHierarchy)
                return;
            bool recibido = false;
            foreach (Component c in go.componentes.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destruido)
                    continue;
                MethodInfo elegido = null;
                object[] argumentos = null;
                MethodInfo[] candidatos = Metodos(c.GetType(), nombre);
                foreach (MethodInfo m in candidatos)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (valor == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(valor)))
                    {
                        elegido = m;
                        argumentos = new[] { valor };
                        break;
                    }
                }
                if (elegido == null)
                    elegido = candidatos.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (elegido == null)
                    continue;
                recibido = true;
                Ejecutar(elegido, c, argumentos);
            }
            if (!recibido && opciones == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + nombre + " has no receiver!");
        }

        internal static Type TipoPorNombre(string nombre)
        {
            Type tipo;
            if (tipos.TryGetValue(nombre, out tipo))
                return tipo;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] definidos;
                try
                {
                    definidos = a.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    definidos = ex.Types.Where(t => t != null).ToArray();
                }
                foreach (Type t in definidos)
                {
                    if (t.Name == nombre && typeof(Component).IsAssignableFrom(t))
                    {
                        tipos[nombre] = t;
                        return t;
                    }
                }
            }
            return null;
        }

        // ---------------------------------------------------------------- Invoke and coroutines

        internal static void AgregarInvocacion(MonoBehaviour mb, string nombre, float segundos)
        {
            invocaciones.Add(new Invocacion { dueno = mb, nombre = nombre, cuando = tiempo + segundos, orden = ++ordenInvocacion });
        }

        internal static void CancelarInvocaciones(MonoBehaviour mb, string nombre)
        {
            invocaciones.RemoveAll(i => ReferenceEquals(i.dueno, mb) && i.nombre == nombre);
        }

        private static void Invocaciones()
        {
            List<Invocacion> vencidas = invocaciones.Where(i => tiempo + Tolerancia >= i.cuando)
                .OrderBy(i => i.cuando).ThenBy(i => i.orden).ToList();
            foreach (Invocacion i in vencidas)
            {
                if (!invocaciones.Remove(i))
                    continue;
                MonoBehaviour mb = i.dueno;
                if (mb.destruido || !mb.objeto.activeInHierarchy)
                    continue;
                if (!Llamar(mb, i.nombre))
                    Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + i.nombre + " couldn't be called.");
            }
        }

        internal static Coroutine IniciarRutina(MonoBehaviour mb, IEnumerator rutina)
        {
            if (!mb.objeto.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { dueno = mb, rutina = rutina };
            rutinas.Add(c);
            Mover(c);
            return c;
        }

        /// <summary>Ends mb's routine started with that enumerator, or all of mb's routines when it is null.</summary>
        internal static void DetenerRutina(MonoBehaviour mb, IEnumerator rutina)
        {
            foreach (Coroutine c in rutinas)
                if (ReferenceEquals(c.dueno, mb) && (rutina == null || ReferenceEquals(c.rutina, rutina)))
                    c.terminada = true;
        }

        private static void Mover(Coroutine c)
        {
            bool sigue;
            try
            {
                sigue = c.rutina.MoveNext();
            }
            catch (Exception ex)
            {
                Imprimir(ex);
                sigue = false;
            }
            if (!sigue)
            {
                c.terminada = true;
                return;
            }
            object espera = c.rutina.Current;
            c.cuadroListo = cuadro + 1;
            // Only WaitForSeconds is told apart. Any other yielded value, including a Coroutine
            // returned by StartCoroutine, waits just until the next frame, whereas Unity waits for
            // a yielded Coroutine to finish.
            c.esperaHasta = espera is WaitForSeconds ? tiempo + ((WaitForSeconds)espera).segundos : 0;
        }

        private static void Rutinas()
        {
            foreach (Coroutine c in rutinas.ToArray())
            {
                if (c.terminada)
                    continue;
                if (c.dueno.destruido || !c.dueno.objeto.activeInHierarchy)
                {
                    c.terminada = true;
                    continue;
                }
                if (cuadro < c.cuadroListo || tiempo + Tolerancia < c.esperaHasta)
                    continue;
                Mover(c);
            }
            rutinas.RemoveAll(c => c.terminada);
        }

        // ---------------------------------------------------------------- triggers

        private static void RevisarDisparadores()
        {
            List<Collider> colisionadores = new List<Collider>();
            foreach (GameObject go in objetos.ToArray())
            {
                if (go.destruido || go.pendiente || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.componentes)
                {
                    Collider col = c as Collider;
                    if (!ReferenceEquals(col, null) && col.enabled && !col.destruido)
                        colisionadores.Add(col);
                }
            }
            Bounds[] cajas = colisionadores.Select(c => c.bounds).ToArray();
            Dictionary<(long, long), (Collider, Collider)> nuevos = new Dictionary<(long, long), (Collider, Collider)>();
            List<(Collider, Collider)> entradas = new List<(Collider, Collider)>();
            for (int i = 0; i < colisionadores.Count; i++)
            {
                for (int j = i + 1; j < colisionadores.Count; j++)
                {
                    Collider a = colisionadores[i], b = colisionadores[j];
                    // A pair counts as touching when at least one is a trigger and their
                    // axis-aligned bounds overlap. No Rigidbody is needed and the real shapes are
                    // not tested, unlike Unity, which needs a Rigidbody on one side and tests the
                    // collider shapes.
                    if ((!a.isTrigger && !b.isTrigger) || ReferenceEquals(a.objeto, b.objeto) || !cajas[i].Intersects(cajas[j]))
                        continue;
                    (long, long) clave = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    nuevos[clave] = (a, b);
                    if (!contactos.ContainsKey(clave))
                        entradas.Add((a, b));
                }
            }
            List<(Collider, Collider)> salidas = new List<(Collider, Collider)>();
            foreach (KeyValuePair<(long, long), (Collider, Collider)> par in contactos)
                if (!nuevos.ContainsKey(par.Key) && Presente(par.Value.Item1) && Presente(par.Value.Item2))
                    salidas.Add(par.Value);
            contactos = nuevos;
            // Only Enter and Exit messages are sent. Unity also sends OnTriggerStay on every frame
            // a pair stays in contact.
            foreach ((Collider a, Collider b) in entradas)
            {
                Avisar(a, b, "OnTriggerEnter");
                Avisar(b, a, "OnTriggerEnter");
            }
            foreach ((Collider a, Collider b) in salidas)
            {
                Avisar(a, b, "OnTriggerExit");
                Avisar(b, a, "OnTriggerExit");
            }
        }

        /// <summary>Still enabled on a live active object (a collider that was disabled, deactivated or
        /// destroyed gets no OnTriggerExit, as in Unity).</summary>
        private static bool Presente(Collider c)
        {
            return !c.destruido && c.enabled && !c.objeto.destruido && c.objeto.activeInHierarchy;
        }

        /// <summary>Sends the trigger message to the collider's object.</summary>
        private static void Avisar(Collider col, Collider otro, string mensaje)
        {
            EnviarMensaje(col.objeto, mensaje, otro, SendMessageOptions.DontRequireReceiver);
        }
    }
}
