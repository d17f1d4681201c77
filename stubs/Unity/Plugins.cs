// Stand-ins of the plugins the scripts call: LeanTween (a small working tween engine that advances
// with the host's frames), AdinCube (ad service: prints and records, the rewarded ad is watched to
// the end) and GoogleAnalyticsV4 (analytics service: prints and records each hit).
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal GameObject objetivo;
    internal int tipo;
    internal Vector3 desde, hasta;
    internal float tiempo, retardo, transcurrido;
    internal int frameCreado, idasYVueltas = -1;
    internal bool iniciado, terminado;
    internal Action alCompletar;
    internal Action<float> alActualizar;

    public LTDescr setDelay(float delay) { retardo = delay; return this; }

    public LTDescr setOnComplete(Action onComplete) { alCompletar = onComplete; return this; }

    public LTDescr setOnUpdate(Action<float> onUpdate) { alActualizar = onUpdate; return this; }

    /// <summary>n round trips, then complete; 0 repeats until cancelled.</summary>
    public LTDescr setLoopPingPong(int loops) { idasYVueltas = loops; return this; }

    internal Vector3 Valor()
    {
        if (tipo == 5) return desde;
        if (tipo >= 6) return objetivo.transform.localPosition;
        return tipo <= 1 ? objetivo.transform.position : objetivo.transform.localScale;
    }

    internal void Aplicar(Vector3 v)
    {
        if (tipo == 5) { alActualizar?.Invoke(v.x); return; }
        Transform t = objetivo.transform;
        if (tipo == 0) t.position = new Vector3(v.x, t.position.y, t.position.z);
        else if (tipo == 1) t.position = v;
        else if (tipo == 6) t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z);
        else if (tipo == 7) t.localPosition = v;
        else if (tipo == 2) t.localScale = v;
        else if (tipo == 3) t.localScale = new Vector3(v.x, t.localScale.y, t.localScale.z);
        else t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z);
        alActualizar?.Invoke(tipo == 4 ? v.y : v.x);
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Nuevo(GameObject objetivo, int tipo, Vector3 hasta, float tiempo)
    {
        LTDescr d = new LTDescr { objetivo = objetivo, tipo = tipo, hasta = hasta, tiempo = tiempo, frameCreado = Host.Frame };
        tweens.Add(d);
        return d;
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time) { return Nuevo(gameObject, 0, new Vector3(to, 0f, 0f), time); }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Nuevo(gameObject, 1, to, time); }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return Nuevo(gameObject, 6, new Vector3(to, 0f, 0f), time); }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return Nuevo(gameObject, 7, to, time); }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Nuevo(gameObject, 2, to, time); }

    public static LTDescr scaleX(GameObject gameObject, float to, float time) { return Nuevo(gameObject, 3, new Vector3(to, 0f, 0f), time); }

    public static LTDescr scaleY(GameObject gameObject, float to, float time) { return Nuevo(gameObject, 4, new Vector3(0f, to, 0f), time); }

    public static LTDescr value(float from, float to, float time)
    {
        LTDescr d = Nuevo(null, 5, new Vector3(to, 0f, 0f), time);
        d.desde = new Vector3(from, 0f, 0f);
        return d;
    }

    /// <summary>Drops the object's tweens unfinished.</summary>
    public static void cancel(GameObject gameObject)
    {
        foreach (LTDescr d in tweens) if (d.objetivo == gameObject && d.tipo != 5) d.terminado = true;
        tweens.RemoveAll(d => d.terminado);
    }

    /// <summary>Advances every tween by the frame's game time; a tween starts from the value its target has when its delay ends.</summary>
    internal static void Actualizar(float dt)
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.terminado || d.frameCreado >= Host.Frame) continue;
            if (d.tipo != 5 && d.objetivo == null) { d.terminado = true; continue; }
            float paso = dt;
            if (d.retardo > 0f)
            {
                d.retardo -= dt;
                if (d.retardo > 1e-5f) continue;
                paso = -d.retardo;
                d.retardo = 0f;
            }
            if (!d.iniciado) { d.iniciado = true; d.desde = d.Valor(); }
            d.transcurrido += paso;
            bool fin;
            Vector3 v;
            if (d.idasYVueltas >= 0)
            {
                float tramos = d.tiempo <= 0f ? 0f : d.transcurrido / d.tiempo;
                int tramo = (int)Math.Floor(tramos + 1e-4f);
                fin = d.idasYVueltas > 0 && tramo >= 2 * d.idasYVueltas;
                float f = Math.Max(0f, tramos - tramo);
                v = fin ? d.desde : tramo % 2 == 0 ? Vector3.Lerp(d.desde, d.hasta, f) : Vector3.Lerp(d.hasta, d.desde, f);
            }
            else
            {
                fin = d.transcurrido >= d.tiempo - 1e-5f;
                v = fin ? d.hasta : Vector3.Lerp(d.desde, d.hasta, d.transcurrido / d.tiempo);
            }
            try
            {
                d.Aplicar(v);
                if (fin)
                {
                    d.terminado = true;
                    d.alCompletar?.Invoke();
                }
            }
            catch (Exception e) { d.terminado = true; Host.Registrar(e); }
        }
        tweens.RemoveAll(d => d.terminado);
    }
}

public static class AdinCube
{
    public static readonly List<string> Registro = new List<string>();

    static void Anotar(string texto)
    {
        Registro.Add(texto);
        Console.WriteLine("[AdinCube] " + texto);
    }

    public static class Banner
    {
        public enum Size { BANNER }

        public enum Position { BOTTOM }

        public static void Show(Size size, Position position) { Anotar("Banner " + size + " " + position); }
    }

    public static class Interstitial
    {
        public static bool IsReady() { return true; }

        public static void Show() { Anotar("Interstitial"); }
    }

    public static class Rewarded
    {
        public static bool IsReady() { return true; }

        /// <summary>The ad is watched to the end.</summary>
        public static void Show()
        {
            Anotar("Rewarded");
            AdinCubeRewardedEventManager.Completar();
        }

        public static void Fetch() { Anotar("Rewarded Fetch"); }
    }
}

public static class AdinCubeRewardedEventManager
{
    public static event Action OnAdCompleted;

    internal static void Completar() { OnAdCompleted?.Invoke(); }

    internal static void Limpiar() { OnAdCompleted = null; }
}

/// <summary>Lives on the object "GAv4" and keeps itself over scene loads.</summary>
public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static readonly List<string> Hits = new List<string>();

    static void Anotar(string hit)
    {
        Hits.Add(hit);
        Console.WriteLine("[GA] " + hit);
    }

    void Awake() { DontDestroyOnLoad(this); }

    public void StartSession() { Anotar("StartSession"); }

    public void LogScreen(string title) { Anotar("LogScreen " + title); }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Anotar("LogEvent " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
    }

    public void LogException(string exceptionDescription, bool isFatal)
    {
        Anotar("LogException " + exceptionDescription + " " + isFatal);
    }
}
