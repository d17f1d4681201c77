// Stand-in of the Unity engine's value types and static services the scripts call: vectors,
// colours, time, input, screen, application, console and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        static System.Random generador = new System.Random(1);

        internal static void Semilla(int semilla) { generador = new System.Random(semilla); }

        public static float value { get { return (float)generador.NextDouble(); } }

        public static int Range(int min, int max) { return max <= min ? min : generador.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime { get { return Host.Paso; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 acceleration { get; set; }

        public static bool GetKeyDown(KeyCode tecla) { return tecla == KeyCode.Escape && Host.atrasEsteFrame; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Host.Vibraciones++;
            Console.WriteLine("[vibración]");
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public static class Application
    {
        const string Codigos = "af Afrikaans ar Arabic eu Basque be Belarusian bg Bulgarian ca Catalan zh Chinese cs Czech " +
            "da Danish nl Dutch en English et Estonian fo Faroese fi Finnish fr French de German el Greek he Hebrew " +
            "hu Hungarian is Icelandic id Indonesian it Italian ja Japanese ko Korean lv Latvian lt Lithuanian " +
            "no Norwegian nb Norwegian pl Polish pt Portuguese ro Romanian ru Russian sh SerboCroatian sr SerboCroatian " +
            "hr SerboCroatian sk Slovak sl Slovenian es Spanish sv Swedish th Thai tr Turkish uk Ukrainian vi Vietnamese";

        /// <summary>The language of the machine's culture (LANG), or the host's choice.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                if (Host.Idioma.HasValue) return Host.Idioma.Value;
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                string codigo = lang.Split('_', '.', '-')[0].ToLowerInvariant();
                string[] partes = Codigos.Split(' ');
                for (int i = 0; i < partes.Length; i += 2)
                {
                    if (partes[i] == codigo) return Enum.Parse<SystemLanguage>(partes[i + 1]);
                }
                return SystemLanguage.Unknown;
            }
        }

        public static void OpenURL(string url)
        {
            Host.UrlsAbiertas.Add(url);
            Console.WriteLine("[URL abierta] " + url);
        }

        public static void Quit()
        {
            Host.salirPedido = true;
            Console.WriteLine("[Application.Quit]");
        }
    }

    public static class Debug
    {
        public static void Log(object mensaje) { Console.WriteLine(mensaje); }

        public static void LogWarning(object mensaje) { Console.WriteLine("WARNING: " + mensaje); }

        public static void LogError(object mensaje) { Console.WriteLine("ERROR: " + mensaje); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public static bool HasKey(string key) { return valores.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return valores.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return valores.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { valores[key] = value; }

        public static void SetString(string key, string value) { valores[key] = value; }

        internal static void Cargar(string ruta)
        {
            valores.Clear();
            if (!File.Exists(ruta)) return;
            var datos = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(ruta));
            foreach (var par in datos)
            {
                valores[par.Key] = par.Value.ValueKind == JsonValueKind.Number ? par.Value.GetInt32() : par.Value.GetString();
            }
        }

        internal static void Guardar(string ruta)
        {
            File.WriteAllText(ruta, JsonSerializer.Serialize(valores, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }

        public SpaceAttribute(float height) { }
    }
}
