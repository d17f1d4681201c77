// The host side of the engine stand-in: what Unity does around the scripts. Scenes registered by
// build index and name, one frame per call at a fixed step, clicks, the back key, pause and quit,
// PlayerPrefs kept in a file, and the device's installed packages. Used by the example and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame advances time by exactly this step, whereas Unity's frame time varies.
        /// </summary>
        public const float Paso = 0.02f;

        internal static List<GameObject> objetos = new List<GameObject>();
        internal static List<Component> componentes = new List<Component>();
        internal static List<Coroutine> corrutinas = new List<Coroutine>();
        static List<(Object obj, double cuando)> destrucciones = new List<(Object, double)>();
        static Dictionary<int, (string nombre, Action construir)> escenas = new Dictionary<int, (string, Action)>();
        static Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        internal static List<AsyncOperation> operaciones = new List<AsyncOperation>();
        static int? escenaPendiente;
        static bool construyendo;
        internal static bool atrasPendiente, atrasEsteFrame;
        internal static bool salirPedido;

        public static int Frame { get; private set; }
        public static double Tiempo { get { return Frame * (double)Paso; } }
        public static string EscenaActual { get; private set; } = "";

        /// <summary>Real milliseconds slept per frame, so that web replies can arrive in game time.</summary>
        public static int PausaRealMs;
        /// <summary>File the PlayerPrefs are loaded from at Iniciar and saved to at Salir.</summary>
        public static string RutaPrefs;
        public static SystemLanguage? Idioma;
        public static readonly HashSet<string> PaquetesInstalados = new HashSet<string>();
        public static readonly List<string> UrlsAbiertas = new List<string>();
        public static readonly List<string> Comparticiones = new List<string>();
        public static readonly List<string> Excepciones = new List<string>();
        public static int Vibraciones;
        public static bool Terminado { get; private set; }
        public static bool SalidaPedida { get { return salirPedido; } }

        public static IReadOnlyList<GameObject> Objetos { get { return objetos.Where(o => !o.destruido).ToList(); } }

        public static IEnumerable<GameObject> Hijos(GameObject go) { return go.transform.hijos.Select(t => t.gameObject).ToList(); }

        /// <summary>Forgets every object, scene, pref and record, as a fresh start of the app.</summary>
        public static void Reiniciar()
        {
            objetos.Clear(); componentes.Clear(); corrutinas.Clear(); destrucciones.Clear(); escenas.Clear(); operaciones.Clear();
            escenaPendiente = null; atrasPendiente = atrasEsteFrame = salirPedido = Terminado = false;
            Frame = 0; EscenaActual = ""; PausaRealMs = 0; RutaPrefs = null; Idioma = null;
            PaquetesInstalados.Clear(); UrlsAbiertas.Clear(); Comparticiones.Clear(); Excepciones.Clear(); Vibraciones = 0;
            PlayerPrefs.valores.Clear();
            Input.acceleration = Vector3.zero;
            Screen.sleepTimeout = 0;
            LeanTween.tweens.Clear();
            GoogleAnalyticsV4.Hits.Clear();
            AdinCube.Registro.Clear();
            AdinCubeRewardedEventManager.Limpiar();
            Random.Semilla(1);
        }

        public static void RegistrarEscena(int indice, string nombre, Action construir) { escenas[indice] = (nombre, construir); }

        /// <summary>Loads the PlayerPrefs file, if any, and builds the first scene.</summary>
        public static void Iniciar(int indice)
        {
            if (RutaPrefs != null) PlayerPrefs.Cargar(RutaPrefs);
            CargarEscenaAhora(indice);
        }

        /// <summary>Creates objects as a scene does: Awake and OnEnable run once all of them exist.</summary>
        public static void Construir(Action construir)
        {
            int desde = componentes.Count;
            construyendo = true;
            try { construir(); } finally { construyendo = false; }
            foreach (Component c in componentes.Skip(desde).ToList())
            {
                if (c is MonoBehaviour mb && !mb.destruido && mb.gameObject.activeInHierarchy) Despertar(mb);
            }
        }

        internal static int IndiceDeEscena(string nombre)
        {
            foreach (var e in escenas) if (e.Value.nombre == nombre) return e.Key;
            return -1;
        }

        internal static void PedirEscena(int indice) { escenaPendiente = indice; }

        static void CargarEscenaAhora(int indice)
        {
            foreach (GameObject go in objetos.ToList())
            {
                if (!go.destruido && go.transform.parent == null && !go.persistente) DestruirAhora(go);
            }
            if (escenas.TryGetValue(indice, out var escena))
            {
                EscenaActual = escena.nombre;
                Construir(escena.construir);
            }
            else
            {
                EscenaActual = "";
            }
        }

        /// <summary>Runs one frame: scene load, Start, Update, coroutines, tweens, destroys.</summary>
        public static void UnFrame()
        {
            Frame++;
            atrasEsteFrame = atrasPendiente;
            atrasPendiente = false;
            foreach (AsyncOperation op in operaciones.ToList())
            {
                if (op.progress >= 0.9f) { operaciones.Remove(op); escenaPendiente = op.indice; }
                else op.progress = Math.Min(0.9f, op.progress + 0.3f);
            }
            if (escenaPendiente.HasValue)
            {
                int indice = escenaPendiente.Value;
                escenaPendiente = null;
                CargarEscenaAhora(indice);
            }
            bool hayNuevos = true;
            while (hayNuevos)
            {
                hayNuevos = false;
                foreach (MonoBehaviour mb in Activos().Where(m => !m.iniciado).ToList())
                {
                    if (mb.iniciado || !EstaActivo(mb)) continue;
                    mb.iniciado = true;
                    hayNuevos = true;
                    Llamar(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in Activos().Where(m => m.iniciado).ToList())
            {
                if (EstaActivo(mb)) Llamar(mb, "Update");
            }
            foreach (Coroutine c in corrutinas.ToList())
            {
                if (!c.detenida && Frame > c.frameEspera && Tiempo + 1e-4 >= c.esperaHasta) Avanzar(c);
            }
            corrutinas.RemoveAll(c => c.detenida);
            LeanTween.Actualizar(Paso);
            foreach (var d in destrucciones.Where(d => d.cuando <= Tiempo + 1e-4).ToList())
            {
                destrucciones.Remove(d);
                DestruirAhora(d.obj);
            }
            atrasEsteFrame = false;
            if (PausaRealMs > 0) Thread.Sleep(PausaRealMs);
        }

        public static void Frames(int n) { for (int i = 0; i < n && !salirPedido; i++) UnFrame(); }

        public static void Esperar(float segundos) { Frames((int)Math.Round(segundos / Paso)); }

        /// <summary>Runs frames until the condition holds, at most maxFrames; true if it held.</summary>
        public static bool EsperarHasta(Func<bool> condicion, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condicion()) return true;
                UnFrame();
            }
            return condicion();
        }

        /// <summary>A touch on the object: OnMouseDown then OnMouseUp, then one frame.</summary>
        public static void Clic(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return;
            // Unity calls these only on an object with a collider under the pointer. Here they run
            // on any active object, collider or not.
            foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToList()) Llamar(mb, "OnMouseDown");
            foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToList()) Llamar(mb, "OnMouseUp");
            UnFrame();
        }

        /// <summary>The public method a UI button is wired to, then one frame; false if none.</summary>
        public static bool Pulsar(GameObject go, string metodo)
        {
            bool hecho = false;
            if (go == null) return false;
            foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = mb.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
                if (m == null) continue;
                hecho = true;
                Invocar(mb, m, null);
            }
            UnFrame();
            return hecho;
        }

        /// <summary>The back key: Input.GetKeyDown(KeyCode.Escape) is true during the next frame.</summary>
        public static void Atras()
        {
            atrasPendiente = true;
            UnFrame();
        }

        /// <summary>The app goes to the background and comes back.</summary>
        public static void Pausa()
        {
            foreach (MonoBehaviour mb in componentes.OfType<MonoBehaviour>().Where(m => !m.destruido).ToList()) Llamar(mb, "OnApplicationPause", true);
            foreach (MonoBehaviour mb in componentes.OfType<MonoBehaviour>().Where(m => !m.destruido).ToList()) Llamar(mb, "OnApplicationPause", false);
            UnFrame();
        }

        /// <summary>OnApplicationQuit on every behaviour, then the PlayerPrefs are saved.</summary>
        public static void Salir()
        {
            if (Terminado) return;
            foreach (MonoBehaviour mb in componentes.OfType<MonoBehaviour>().Where(m => !m.destruido).ToList()) Llamar(mb, "OnApplicationQuit");
            if (RutaPrefs != null) PlayerPrefs.Guardar(RutaPrefs);
            Terminado = true;
        }

        static IEnumerable<MonoBehaviour> Activos()
        {
            return componentes.OfType<MonoBehaviour>().Where(EstaActivo);
        }

        static bool EstaActivo(MonoBehaviour mb) { return !mb.destruido && mb.despierto && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void Despertar(MonoBehaviour mb)
        {
            if (construyendo || mb.destruido) return;
            if (!mb.despierto)
            {
                mb.despierto = true;
                Llamar(mb, "Awake");
            }
            if (mb.enabled && !mb.habilitadoLlamado && mb.gameObject.activeInHierarchy)
            {
                mb.habilitadoLlamado = true;
                Llamar(mb, "OnEnable");
            }
        }

        internal static void Deshabilitar(MonoBehaviour mb)
        {
            if (!mb.habilitadoLlamado) return;
            mb.habilitadoLlamado = false;
            Llamar(mb, "OnDisable");
            mb.StopAllCoroutines();
        }

        internal static void CambioDeActividad(GameObject go, bool activo)
        {
            foreach (GameObject o in Subarbol(go))
            {
                if (o.activeInHierarchy != activo) continue;
                foreach (MonoBehaviour mb in o.componentes.OfType<MonoBehaviour>().ToList())
                {
                    if (activo) Despertar(mb); else Deshabilitar(mb);
                }
            }
        }

        static List<GameObject> Subarbol(GameObject go)
        {
            List<GameObject> lista = new List<GameObject> { go };
            for (int i = 0; i < lista.Count; i++) lista.AddRange(lista[i].transform.hijos.Select(t => t.gameObject));
            return lista;
        }

        internal static void ProgramarDestruccion(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) destrucciones.Add((obj, Tiempo + t));
        }

        static void DestruirAhora(Object obj)
        {
            if (obj.destruido) return;
            if (obj is GameObject go)
            {
                foreach (GameObject o in Subarbol(go))
                {
                    foreach (MonoBehaviour mb in o.componentes.OfType<MonoBehaviour>()) Deshabilitar(mb);
                }
                go.transform.parent = null;
                foreach (GameObject o in Subarbol(go))
                {
                    o.destruido = true;
                    foreach (Component c in o.componentes) c.destruido = true;
                    objetos.Remove(o);
                    componentes.RemoveAll(c => c.gameObject == (object)o);
                }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Deshabilitar(mb);
                c.destruido = true;
                c.gameObject.componentes.Remove(c);
                componentes.Remove(c);
            }
            else
            {
                obj.destruido = true;
            }
        }

        /// <summary>Runs a coroutine to its next yield and notes when it resumes.</summary>
        internal static void Avanzar(Coroutine c)
        {
            bool sigue;
            try { sigue = c.rutina.MoveNext(); }
            catch (Exception e) { Registrar(e); sigue = false; }
            if (!sigue || c.dueno.destruido) { c.detenida = true; return; }
            c.frameEspera = Frame;
            // Only WaitForSeconds delays here. Any other yielded value, a WWW included, resumes on
            // the next frame, whereas Unity waits for a WWW to finish.
            c.esperaHasta = c.rutina.Current is WaitForSeconds w ? Tiempo + w.segundos : 0;
        }

        /// <summary>Calls a message by name on the class or its bases, with or without its bool parameter.</summary>
        internal static void Llamar(MonoBehaviour mb, string nombre, bool argumento = false)
        {
            MethodInfo m = BuscarMetodo(mb.GetType(), nombre);
            if (m == null) return;
            Invocar(mb, m, m.GetParameters().Length == 1 ? new object[] { argumento } : null);
        }

        static MethodInfo BuscarMetodo(Type tipo, string nombre)
        {
            if (metodos.TryGetValue((tipo, nombre), out MethodInfo m)) return m;
            for (Type t = tipo; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == nombre && x.GetParameters().Length <= 1);
            }
            metodos[(tipo, nombre)] = m;
            return m;
        }

        static void Invocar(MonoBehaviour mb, MethodInfo m, object[] argumentos)
        {
            try { m.Invoke(mb, argumentos); }
            catch (TargetInvocationException e) { Registrar(e.InnerException); }
        }

        internal static void Registrar(Exception e)
        {
            string texto = e.GetType().Name + ": " + e.Message;
            Excepciones.Add(texto);
            Debug.LogError(texto);
        }
    }
}
