// Stand-in of the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and coroutines. The life cycle is driven by Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;
        string nombre;

        public virtual string name { get { return nombre; } set { nombre = value; } }

        static bool EsNulo(Object o) { return ReferenceEquals(o, null) || o.destruido; }

        public static bool operator ==(Object a, Object b)
        {
            if (EsNulo(a) || EsNulo(b)) return EsNulo(a) && EsNulo(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !EsNulo(o); }

        public override bool Equals(object o) { return o is Object obj ? this == obj : o == null && destruido; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name; }

        public static void Destroy(Object obj, float t = 0f) { Host.ProgramarDestruccion(obj, t); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go == null) return;
            Transform raiz = go.transform;
            while (raiz.parent != null) raiz = raiz.parent;
            raiz.gameObject.persistente = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component c in Host.componentes)
            {
                if (!c.destruido && c is T t && c.gameObject.activeInHierarchy) return t;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activoPropio = true;
        internal bool persistente;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            componentes.Add(transform);
            Host.objetos.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activoPropio; } }

        public bool activeInHierarchy
        {
            get { return !destruido && activoPropio && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool valor)
        {
            if (activoPropio == valor) return;
            bool antes = activeInHierarchy;
            activoPropio = valor;
            if (antes != activeInHierarchy) Host.CambioDeActividad(this, activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            componentes.Add(c);
            Host.componentes.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) Host.Despertar(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            if (!typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsInterface)
                throw new ArgumentException("GetComponent requires that the requested component '" + typeof(T).Name + "' derives from MonoBehaviour or Component or is an interface.");
            foreach (Component c in componentes)
            {
                if (!c.destruido && c is T t) return t;
            }
            return default(T);
        }

        public void SendMessage(string metodo)
        {
            foreach (Component c in componentes.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destruido) Host.Llamar(mb, metodo);
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objetos)
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        GameObject objeto;

        public GameObject gameObject { get { return objeto; } internal set { objeto = value; } }

        public Transform transform { get { return objeto.transform; } }

        public override string name { get { return objeto.name; } set { objeto.name = value; } }

        public T GetComponent<T>() { return objeto.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool habilitado = true;

        public bool enabled
        {
            get { return habilitado; }
            set
            {
                if (habilitado == value) return;
                habilitado = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
                {
                    if (value) Host.Despertar(mb); else Host.Deshabilitar(mb);
                }
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour dueno;
        internal IEnumerator rutina;
        internal int frameEspera;
        internal double esperaHasta;
        internal bool detenida;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, habilitadoLlamado, iniciado;

        public Coroutine StartCoroutine(IEnumerator rutina)
        {
            Coroutine c = new Coroutine { dueno = this, rutina = rutina };
            Host.corrutinas.Add(c);
            Host.Avanzar(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Host.corrutinas)
            {
                if (c.dueno == (object)this) c.detenida = true;
            }
        }

        public static void print(object mensaje) { Debug.Log(mensaje); }
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public sealed class Transform : Component
    {
        Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return padre == null ? localPosition : padre.position + localPosition; }
            set { localPosition = padre == null ? value : value - padre.position; }
        }

        /// <summary>The child keeps its local values, as the scripts expect.</summary>
        public Transform parent
        {
            get { return padre; }
            set
            {
                bool antes = gameObject.activeInHierarchy;
                if (padre != null) padre.hijos.Remove(this);
                padre = value;
                if (padre != null) padre.hijos.Add(this);
                if (antes != gameObject.activeInHierarchy) Host.CambioDeActividad(gameObject, !antes);
            }
        }
    }
}
