using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from a fresh engine, PlayerPrefs and console, and builds what its job needs
/// as Unity would: the example's scenes, or objects whose Awake runs once they are wired.
/// The web is this machine: a closed port unless a test hands in the web date stand-in. A script
/// exception left recorded fails the test.
/// </summary>
public abstract class Prueba : IDisposable
{
    protected readonly StringWriter consola = new StringWriter();
    readonly TextWriter consolaOriginal = Console.Out;
    readonly IWebProxy proxyOriginal = WebRequest.DefaultWebProxy;

    protected Prueba()
    {
        Host.Reiniciar();
        PG_Manager_Traducciones.lineasTextoMotorMultilenguaje = null;
        Console.SetOut(consola);
        Proxy(null);
    }

    public void Dispose()
    {
        Console.SetOut(consolaOriginal);
        WebRequest.DefaultWebProxy = proxyOriginal;
        string[] excepciones = Host.Excepciones.ToArray();
        Host.Reiniciar();
        Assert.Empty(excepciones);
    }

    protected static int PuertoLibre()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return puerto;
    }

    /// <summary>The proxy setting points at the web date stand-in, or at a closed port.</summary>
    protected static void Proxy(ServidorFecha web)
    {
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + (web == null ? PuertoLibre() : web.Puerto));
    }

    protected static string Carpeta { get { return AppContext.BaseDirectory; } }

    protected static string Config { get { return "file://" + Path.Combine(Carpeta, "config.txt"); } }

    /// <summary>Starts the example's preload scene and runs frames until both downloads answered.</summary>
    protected static PG_Manager_Preload IniciarApp(string url1 = null, string url2 = null)
    {
        Escenas.Registrar(url1 ?? Config, url2 ?? url1 ?? Config, Carpeta);
        Host.PausaRealMs = 1;
        Host.Iniciar(0);
        Assert.True(Host.EsperarHasta(() => GoogleAnalyticsV4.Hits.Any(h => h.StartsWith("LogEvent FicheroDescargado")) || GoogleAnalyticsV4.Hits.Count(h => h.StartsWith("LogException")) == 2));
        Host.Esperar(1f);
        Host.PausaRealMs = 0;
        return GameObject.Find("ControladorInicial").GetComponent<PG_Manager_Preload>();
    }

    protected static GameObject Objeto(string nombre, GameObject padre = null, bool activo = true)
    {
        GameObject go = new GameObject(nombre);
        if (padre != null) go.transform.parent = padre.transform;
        go.SetActive(activo);
        return go;
    }

    /// <summary>A component wired before its Awake, as a scene does.</summary>
    protected static T Con<T>(Action<T> preparar = null, GameObject go = null) where T : Component
    {
        T c = null;
        Host.Construir(() =>
        {
            c = (go ?? Objeto(typeof(T).Name)).AddComponent<T>();
            preparar?.Invoke(c);
        });
        return c;
    }

    protected static GameObject Buscar(string nombre) { return GameObject.Find(nombre); }

    protected static void Clic(string nombre) { Host.Clic(GameObject.Find(nombre)); }

    protected static PG_Manager_Mensajes Mensajes { get { return UnityEngine.Object.FindObjectOfType<PG_Manager_Mensajes>(); } }

    /// <summary>The managers the scripts look up, outside the example's scenes.</summary>
    protected static void Managers()
    {
        Con<GoogleAnalyticsV4>(null, Objeto("GAv4"));
        Con<PG_Control_Audio_Efectos>();
        PlayerPrefs.SetString("monedasFactor", "10");
        PlayerPrefs.SetInt("pg_reproducirAudio", 1);
    }
}
