// Stand-in of the Unity components and assets the scripts touch (state only, nothing is drawn or
// played), WWW downloads, scene management, the UI components and the Android bridge (a device
// stand-in: installed packages are a set the host fills, a share is printed and recorded).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// In Unity, Camera.main needs the MainCamera tag. Here main returns whichever active camera is
    /// found first, tagged or not.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Color backgroundColor;

        /// <summary>The first active camera.</summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, even for a clip without loop. In Unity it turns false
        /// when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour { }

    public class Font : Object { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public Font font;
    }

    public class MeshRenderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text) { this.text = text; }
    }

    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Rect and pivot are ignored here. Unity's Sprite.Create builds the sprite from that
            // area of the texture around that pivot.
            return new Sprite { texture = texture };
        }
    }

    /// <summary>A real download on a worker: http(s) through HttpClient, file:// from disk.</summary>
    public class WWW
    {
        static readonly HttpClient cliente = new HttpClient();
        volatile bool hecho;
        byte[] datos = new byte[0];
        string fallo;

        public WWW(string url)
        {
            Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://"))
                    {
                        datos = File.ReadAllBytes(url.Substring(7).Split('?')[0]);
                    }
                    else
                    {
                        HttpResponseMessage respuesta = await cliente.GetAsync(url);
                        if (respuesta.IsSuccessStatusCode) datos = await respuesta.Content.ReadAsByteArrayAsync();
                        else fallo = (int)respuesta.StatusCode + " " + respuesta.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    fallo = e.Message;
                }
                hecho = true;
            });
        }

        public bool isDone { get { return hecho; } }
        public string error { get { return hecho ? fallo : null; } }
        public string text { get { return Encoding.UTF8.GetString(datos); } }

        /// <summary>The width and height are read from the PNG header.</summary>
        public Texture2D texture
        {
            get
            {
                bool png = datos.Length >= 24 && datos[1] == 'P' && datos[2] == 'N' && datos[3] == 'G';
                return png ? new Texture2D(Entero(16), Entero(20)) : new Texture2D(8, 8);
            }
        }

        int Entero(int i) { return datos[i] << 24 | datos[i + 1] << 16 | datos[i + 2] << 8 | datos[i + 3]; }
    }

    public class AsyncOperation
    {
        internal int indice;
        public float progress { get; internal set; }
    }

    public class AndroidJavaObject
    {
        internal readonly string clase;

        public AndroidJavaObject(string clase) { this.clase = clase; }

        public T GetStatic<T>(string campo)
        {
            if (clase == "com.unity3d.player.UnityPlayer" && campo == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
            throw new Exception("AndroidJavaException: " + clase + "." + campo);
        }

        public T Call<T>(string metodo, params object[] args)
        {
            if (clase == "android.app.Activity" && metodo == "getPackageManager") return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
            if (clase == "android.content.pm.PackageManager" && metodo == "getLaunchIntentForPackage")
            {
                return Host.PaquetesInstalados.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("android.content.Intent") : default(T);
            }
            throw new Exception("AndroidJavaException: " + clase + "." + metodo);
        }

        public void CallStatic(string metodo, params object[] args)
        {
            if (clase != "com.ari.tool.UnityAndroidTool" || metodo != "share") throw new Exception("AndroidJavaException: " + clase + "." + metodo);
            string texto = string.Join(" | ", args);
            Host.Comparticiones.Add(texto);
            Console.WriteLine("[compartir] " + texto);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string clase) : base(clase) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>A load takes effect at the start of the next frame; an async one after progress reaches 0.9.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Host.EscenaActual }; }

        public static void LoadScene(int sceneBuildIndex) { Host.PedirEscena(sceneBuildIndex); }

        public static void LoadScene(string sceneName)
        {
            int indice = Host.IndiceDeEscena(sceneName);
            if (indice < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else Host.PedirEscena(indice);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation { indice = sceneBuildIndex };
            Host.operaciones.Add(op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            int indice = Host.IndiceDeEscena(sceneName);
            if (indice < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            return LoadSceneAsync(indice, mode);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Text : UnityEngine.EventSystems.UIBehaviour
    {
        public string text = "";
        public Color color = Color.white;
        public Font font;
    }

    public class Image : UnityEngine.EventSystems.UIBehaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class InputField : UnityEngine.EventSystems.UIBehaviour
    {
        public string text = "";
    }

    public class Outline : UnityEngine.EventSystems.UIBehaviour
    {
        public Color effectColor;
    }
}
