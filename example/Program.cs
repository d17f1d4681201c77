using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the preload and menu scenes, runs frames at a fixed step and turns
/// typed commands into touches, the back key, pauses and installs. Arguments: the two
/// configuration URLs (default: config.txt beside the program).
/// </summary>
public static class Program
{
    const string Ayuda = "click NOMBRE | tap NOMBRE METODO | back | wait SEGUNDOS | pause | install PAQUETE | show | quit";

    public static void Main(string[] args)
    {
        string carpeta = AppContext.BaseDirectory;
        // Relative paths used by the scripts resolve against the program folder, not the folder
        // the program was started from.
        Directory.SetCurrentDirectory(carpeta);
        string config = "file://" + Path.Combine(carpeta, "config.txt");
        // The second URL falls back to the first argument, then to config.txt. With one argument,
        // both URLs are the same.
        Escenas.Registrar(args.Length > 0 ? args[0] : config, args.Length > 1 ? args[1] : args.Length > 0 ? args[0] : config, carpeta);
        Host.RutaPrefs = Path.Combine(carpeta, "PlayerPrefs.json");
        // Each frame sleeps 10 ms of real time, so web replies can arrive while frames run.
        Host.PausaRealMs = 10;
        Host.Iniciar(0);
        // One second is 50 frames at the 0.02 step.
        Host.Esperar(1f);
        Console.WriteLine("> " + Ayuda);
        string linea;
        while (!Host.SalidaPedida && (linea = Console.ReadLine()) != null)
        {
            string[] partes = linea.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 0) continue;
            Console.WriteLine("> " + linea.Trim());
            string argumento = partes.Length > 1 ? partes[1] : "";
            switch (partes[0])
            {
                case "click": Objeto(argumento, go => Host.Clic(go)); break;
                case "tap": Objeto(argumento, go => { if (partes.Length < 3 || !Host.Pulsar(go, partes[2])) Console.WriteLine("no hay método " + (partes.Length > 2 ? partes[2] : "")); }); break;
                case "back": Host.Atras(); break;
                // wait and show skip the half second below. InvariantCulture makes "0.5" parse
                // under any locale.
                case "wait": Host.Esperar(float.Parse(argumento, System.Globalization.CultureInfo.InvariantCulture)); continue;
                case "pause": Host.Pausa(); break;
                case "install": Host.PaquetesInstalados.Add(argumento); break;
                case "show": Mostrar(); continue;
                case "quit": Host.Salir(); return;
                default: Console.WriteLine(Ayuda); continue;
            }
            // Half a second is 25 frames after every other command.
            Host.Esperar(0.5f);
        }
        Host.Salir();
    }

    static void Objeto(string nombre, Action<GameObject> accion)
    {
        GameObject go = GameObject.Find(nombre);
        if (go == null) Console.WriteLine("no hay ningún objeto activo llamado " + nombre);
        else accion(go);
    }

    /// <summary>The screen as text: every active object with its text and scale.</summary>
    static void Mostrar()
    {
        Camera camara = Camera.main;
        PG_Manager_Mensajes mensajes = UnityEngine.Object.FindObjectOfType<PG_Manager_Mensajes>();
        Console.WriteLine("escena " + Host.EscenaActual + ", pantalla " + (mensajes != null ? mensajes.varPantallaActual : 0) +
            ", cámara " + (camara != null ? camara.transform.position.ToString() : "ninguna"));
        foreach (GameObject go in Host.Objetos.Where(o => o.transform.parent == null)) Mostrar(go, 1);
    }

    static void Mostrar(GameObject go, int nivel)
    {
        // activeSelf false hides the object and its whole subtree.
        if (!go.activeSelf) return;
        Text texto = go.GetComponent<Text>();
        TextMesh malla = go.GetComponent<TextMesh>();
        string contenido = texto != null ? texto.text : malla != null ? malla.text : null;
        Console.WriteLine(new string(' ', 2 * nivel) + go.name + (contenido != null ? " \"" + contenido + "\"" : "") + " " + go.transform.localScale);
        foreach (GameObject hijo in Host.Hijos(go)) Mostrar(hijo, nivel + 1);
    }
}
