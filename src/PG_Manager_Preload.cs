/*
 * Prepares the app's saved settings at start-up, fetches two remote configuration files and then
 * downloads up to nine icon images into sprites. Awake keeps this object alive across scene loads
 * and seeds PlayerPrefs keys, mostly from the public fields, only where a key is missing. It also
 * resets a few per-session keys, starts both downloads as coroutines and loads scene 1. Each
 * download reports through lecturaTerminada, which uses ficheroCargado to accept the first
 * successful file, passes its text to CGUtilidadesGeneral.AnalizarConfigurador and then starts
 * DescargarSpritesInternet. That coroutine reads the icon URLs from PlayerPrefs at that moment,
 * not from the public fields.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Implementing ILeeFicheroRemoto lets this component be put in the listener list given to
/// CGUtilidadesGeneral.DescargarFichero, and lecturaTerminada is its public entry point for
/// download results.
/// </summary>
public class PG_Manager_Preload : MonoBehaviour, CGUtilidadesGeneral.ILeeFicheroRemoto
{
    /// <summary>
    /// Looked up again with GameObject.Find each time it is used, so it only holds the latest
    /// lookup. An object named GAv4 with a GoogleAnalyticsV4 component must exist on quit and
    /// whenever a download reports, or GetComponent is called on a null reference.
    /// </summary>
    GoogleAnalyticsV4 googleAnalytics;

    // Parámetros AppTemplate
    public string urlAplicacion;
    /// <summary>
    /// urlAplicacion, urlFacebook and urlDesarrollador are rewritten into PlayerPrefs on every
    /// Awake, so an Inspector change reaches devices on their next launch. urlPoliticaPrivacidad is
    /// only written when its key is absent.
    /// </summary>
    public string urlFacebook;
    public string urlDesarrollador;
    public string urlPoliticaPrivacidad;

    [Space(10)]

    public string urlFichero1;
    /// <summary>
    /// urlFichero1 and urlFichero2 are both requested in Awake. Whichever first reports success in
    /// lecturaTerminada is the one applied; a later report is dropped.
    /// </summary>
    public string urlFichero2;

    //Control Parámetros
    public WWW[] wwwImagen = new WWW[9];
    /// <summary>
    /// Slot i of wwwImagen, wwwSprite and imagenCargada all describe the icon with key suffix i+1.
    /// DescargarSpritesInternet indexes 0 to 8, so each array needs at least nine entries even if
    /// it is resized in the Inspector.
    /// </summary>
    public Sprite[] wwwSprite = new Sprite[9];

    public bool[] imagenCargada = new bool[9];

    /// <summary>
    /// Goes into tituloJuego only on the first run, but it is pasted raw into both utm referrer
    /// strings on every run. It therefore must not contain spaces or other characters that need
    /// escaping in a URL.
    /// </summary>
    public string tituloAplicacion = "Titulo_Sin_Espacios";

    [Space(10)]
    public string mostrarBannerEnOpciones = "0";
    /// <summary>
    /// Numeric settings here are strings because Awake stores them with PlayerPrefs.SetString, so
    /// anything reading them gets text. This one is saved under file_MostrarAdsFinalOpcion and
    /// mostrarBannerEnOpciones under mostrarBannerOpciones, not under their field names.
    /// </summary>
    public string mostarAdsFinalOpcion = "1";
    /// <summary>
    /// Saved under the key file_FrecuenciaMostrarAdsFinalOpcion, so search for that key when
    /// tracing where it is read.
    /// </summary>
    public string porcentajeMostarAdsFinalOpcion = "101";
    /// <summary>
    /// Saved under the key numero_partidas_anuncios_minijuego.
    /// </summary>
    public string numeroPartidasParaAnuncioMiniJuego = "10";

    [Space(10)]
    public string mostrarEncuesta = "0";

    [Space(10)]
    public string monedasPorCompartir = "200";
    public string monedasPorVideo = "10";
    public string monedasPorDescarga = "500";
    public string monedasPorEncuesta = "100";
    public string monedasFactor = "10";

    public string monedasDisparoLaser = "1";
    /// <summary>
    /// This is the only bool setting. Awake turns it into "1" or "0" in boleanoLaser before saving
    /// it, so the key has the same text form as the other flags.
    /// </summary>
    public bool darMonedasPorDisparoLaser = true;
    public string cantidadEnergiaLaser = "500";
    public string cantidadMonedasRegaloLaser = "150";

    [Space(10)]
    public string activarRegaloDiario = "1";
    public string cantidadMonedasRegaloDiario = "1000";

    public string activarOpcionPorDias = "1";
    public string cantidadDiasOpcion = "19";

    [Space(10)]

    public string opcionDesbloqueada_1 = "1";
    /// <summary>
    /// These opcionDesbloqueada fields are per-slot defaults that apply only when the matching key
    /// is absent. Slot 1 starts as "1" and the rest as "0".
    /// </summary>
    public string opcionDesbloqueada_2 = "0";
    public string opcionDesbloqueada_3 = "0";
    public string opcionDesbloqueada_4 = "0";
    public string opcionDesbloqueada_5 = "0";
    public string opcionDesbloqueada_6 = "0";
    public string opcionDesbloqueada_7 = "0";
    public string opcionDesbloqueada_8 = "0";
    public string opcionDesbloqueada_9 = "0";

    [Space(10)]

    public string file_UrlMiniIconoImagen_1 = "null";
    /// <summary>
    /// The four-letter text "null", not a null reference, marks an icon slot with no image.
    /// DescargarSpritesInternet compares against that exact text and skips the slot.
    /// </summary>
    public string file_UrlMiniIconoImagen_2 = "null";
    public string file_UrlMiniIconoImagen_3 = "null";
    public string file_UrlMiniIconoImagen_4 = "null";
    public string file_UrlMiniIconoImagen_5 = "null";
    public string file_UrlMiniIconoImagen_6 = "null";
    public string file_UrlMiniIconoImagen_7 = "null";
    public string file_UrlMiniIconoImagen_8 = "null";
    public string file_UrlMiniIconoImagen_9 = "null";

    [Space(10)]

    public string file_PNMiniIconoApp_1 = "null";
    public string file_PNMiniIconoApp_2 = "null";
    public string file_PNMiniIconoApp_3 = "null";
    public string file_PNMiniIconoApp_4 = "null";
    public string file_PNMiniIconoApp_5 = "null";
    public string file_PNMiniIconoApp_6 = "null";
    public string file_PNMiniIconoApp_7 = "null";
    public string file_PNMiniIconoApp_8 = "null";
    public string file_PNMiniIconoApp_9 = "null";

    [Space(10)]

    public string file_MonedasRequeridasOpcion_1 = "0";
    public string file_MonedasRequeridasOpcion_2 = "0";
    public string file_MonedasRequeridasOpcion_3 = "0";
    public string file_MonedasRequeridasOpcion_4 = "0";
    public string file_MonedasRequeridasOpcion_5 = "0";
    public string file_MonedasRequeridasOpcion_6 = "0";
    public string file_MonedasRequeridasOpcion_7 = "0";
    public string file_MonedasRequeridasOpcion_8 = "0";
    public string file_MonedasRequeridasOpcion_9 = "0";

    [Space(10)]

    public string file_NivelRequeridoOpcion_1 = "0";
    public string file_NivelRequeridoOpcion_2 = "0";
    public string file_NivelRequeridoOpcion_3 = "0";
    public string file_NivelRequeridoOpcion_4 = "0";
    public string file_NivelRequeridoOpcion_5 = "0";
    public string file_NivelRequeridoOpcion_6 = "0";
    public string file_NivelRequeridoOpcion_7 = "0";
    public string file_NivelRequeridoOpcion_8 = "0";
    public string file_NivelRequeridoOpcion_9 = "0";

    [Space(10)]

    public string file_AppRequeridaOpcion_1 = "null";
    public string file_AppRequeridaOpcion_2 = "null";
    public string file_AppRequeridaOpcion_3 = "null";
    public string file_AppRequeridaOpcion_4 = "null";
    public string file_AppRequeridaOpcion_5 = "null";
    public string file_AppRequeridaOpcion_6 = "null";
    public string file_AppRequeridaOpcion_7 = "null";
    public string file_AppRequeridaOpcion_8 = "null";
    public string file_AppRequeridaOpcion_9 = "null";

    [Space(10)]

    public string file_TipoRequerimientoOpcion_1 = "1";
    public string file_TipoRequerimientoOpcion_2 = "1";
    public string file_TipoRequerimientoOpcion_3 = "1";
    public string file_TipoRequerimientoOpcion_4 = "1";
    public string file_TipoRequerimientoOpcion_5 = "1";
    public string file_TipoRequerimientoOpcion_6 = "1";
    public string file_TipoRequerimientoOpcion_7 = "1";
    public string file_TipoRequerimientoOpcion_8 = "1";
    public string file_TipoRequerimientoOpcion_9 = "1";

    [Space(10)]

    public string file_NumeroDiasOpcion_1 = "0";
    /// <summary>
    /// Each must be an integer string, because Awake copies it into file_NumeroDiasOpcion_N and
    /// then int.Parse reads that key to seed diasQueFaltanOpcion_N.
    /// </summary>
    public string file_NumeroDiasOpcion_2 = "0";
    public string file_NumeroDiasOpcion_3 = "0";
    public string file_NumeroDiasOpcion_4 = "0";
    public string file_NumeroDiasOpcion_5 = "0";
    public string file_NumeroDiasOpcion_6 = "0";
    public string file_NumeroDiasOpcion_7 = "0";
    public string file_NumeroDiasOpcion_8 = "0";
    public string file_NumeroDiasOpcion_9 = "0";


    /// <summary>
    /// Tracks the outcome of the remote files. It is -1 before any report, 0 once a file has been
    /// accepted, and otherwise the estado of the most recent failure. lecturaTerminada reads and
    /// writes it only under lock_.
    /// </summary>
    int ficheroCargado = -1;
    /// <summary>
    /// Makes the check and update of ficheroCargado in lecturaTerminada happen as one step even if
    /// two reports overlap.
    /// </summary>
    readonly object lock_ = new object();
    string boleanoLaser;

    // Use this for initialization
    void Start()
    {

        // Runs after Awake, so by now the default PlayerPrefs keys are in place and both downloads
        // have been started.
        CGUtilidadesGeneral.GAEmpezarSesion();

    }

    void OnApplicationQuit()
    {
        // Sends the running total kept in disparosLaserAcumulados; Awake makes sure that key
        // exists, starting it at 0.
        googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
        googleAnalytics.LogEvent("Laser", "DisparosLaser", "Disparos", PlayerPrefs.GetInt("disparosLaserAcumulados"));
    }

    void Awake()
    {
        // Keeps this object alive when scene 1 replaces the current scene, and with it the
        // coroutines started on it. Without this, the download coroutines and the lecturaTerminada
        // target would be destroyed with the scene.
        DontDestroyOnLoad(this);

        // Each HasKey guard below writes a default only when the key does not exist yet, normally
        // on the first run. Values already saved, including ones written later by other code, are
        // never overwritten by the field defaults.
        if (!PlayerPrefs.HasKey("disparosLaserAcumulados"))
        {
            PlayerPrefs.SetInt("disparosLaserAcumulados", 0);
        }
        if (!PlayerPrefs.HasKey("vibrarLaser"))
        {
            PlayerPrefs.SetInt("vibrarLaser", 1);
        }
        if (!PlayerPrefs.HasKey("luzLaser"))
        {
            PlayerPrefs.SetInt("luzLaser", 1);
        }


        // Computed here because the darMonedasPorDisparoLaser key seeded a few steps below needs
        // the text form.
        if (darMonedasPorDisparoLaser == true)
        {
            boleanoLaser = "1";
        }
        else
        {
            boleanoLaser = "0";
        }

        if (!PlayerPrefs.HasKey("cantidadMonedasRegaloLaser"))
        {
            PlayerPrefs.SetString("cantidadMonedasRegaloLaser", cantidadMonedasRegaloLaser);
        }

        if (!PlayerPrefs.HasKey("cantidadEnergiaLaser"))
        {
            PlayerPrefs.SetString("cantidadEnergiaLaser", cantidadEnergiaLaser);
        }

        if (!PlayerPrefs.HasKey("darMonedasPorDisparoLaser"))
        {
            PlayerPrefs.SetString("darMonedasPorDisparoLaser", boleanoLaser);
        }

        if (!PlayerPrefs.HasKey("monedasDisparoLaser"))
        {
            PlayerPrefs.SetString("monedasDisparoLaser", monedasDisparoLaser);
        }

        // Unlike the guarded keys, obtenidaFechaActual is reset to 0 on every launch.
        PlayerPrefs.SetInt("obtenidaFechaActual", 0);

        if (!PlayerPrefs.HasKey("activarRegaloDiario"))
        {
            PlayerPrefs.SetString("activarRegaloDiario", activarRegaloDiario);
        }

        if (!PlayerPrefs.HasKey("cantidadMonedasRegaloDiario"))
        {
            PlayerPrefs.SetString("cantidadMonedasRegaloDiario", cantidadMonedasRegaloDiario);
        }

        // Saved dates start as the text "null", the same sentinel the icon slots use, not as an
        // empty string.
        if (!PlayerPrefs.HasKey("fechaUltimaSesion"))
        {
            PlayerPrefs.SetString("fechaUltimaSesion", "null");
        }

        if (!PlayerPrefs.HasKey("activarOpcionPorDias"))
        {
            PlayerPrefs.SetString("activarOpcionPorDias", activarOpcionPorDias);
        }

        if (!PlayerPrefs.HasKey("cantidadDiasOpcion"))
        {
            PlayerPrefs.SetString("cantidadDiasOpcion", cantidadDiasOpcion);
        }

        if (!PlayerPrefs.HasKey("fechaPrimeraSesion"))
        {
            PlayerPrefs.SetString("fechaPrimeraSesion", "null");
        }

        if (!PlayerPrefs.HasKey("desbloqueadaOpcionPorDias"))
        {
            PlayerPrefs.SetString("desbloqueadaOpcionPorDias", "0");
        }

        if (!PlayerPrefs.HasKey("mensajeNombre"))
        {
            PlayerPrefs.SetString("mensajeNombre", "Name....");
        }

        if (!PlayerPrefs.HasKey("mensajePersonal"))
        {
            PlayerPrefs.SetString("mensajePersonal", "Write here...");
        }

        if (!PlayerPrefs.HasKey("mostrarBannerOpciones"))
        {
            PlayerPrefs.SetString("mostrarBannerOpciones", mostrarBannerEnOpciones);
        }

        // lecturaTerminada puts file_Server and file_VFile into the FicheroDescargado event. If
        // nothing else writes them, the event reports Servidor_0 and version_Fichero_0.
        if (!PlayerPrefs.HasKey("file_VApp"))
        {
            PlayerPrefs.SetString("file_VApp", "0");
        }

        if (!PlayerPrefs.HasKey("file_VFile"))
        {
            PlayerPrefs.SetString("file_VFile", "0");
        }

        if (!PlayerPrefs.HasKey("file_Server"))
        {
            PlayerPrefs.SetString("file_Server", "0");
        }

        if (!PlayerPrefs.HasKey("tituloJuego"))
        {
            PlayerPrefs.SetString("tituloJuego", tituloAplicacion);
        }

        if (!PlayerPrefs.HasKey("pg_reproducirMusica"))
        {
            PlayerPrefs.SetInt("pg_reproducirMusica", 1);
        }

        if (!PlayerPrefs.HasKey("pg_reproducirAudio"))
        {
            PlayerPrefs.SetInt("pg_reproducirAudio", 1);
        }

        if (!PlayerPrefs.HasKey("haCompartido"))
        {
            PlayerPrefs.SetInt("haCompartido", 0);
        }

        if (!PlayerPrefs.HasKey("monedasPorCompartir"))
        {
            PlayerPrefs.SetString("monedasPorCompartir", monedasPorCompartir);
        }

        if (!PlayerPrefs.HasKey("monedasPorVideo"))
        {
            PlayerPrefs.SetString("monedasPorVideo", monedasPorVideo);
        }

        if (!PlayerPrefs.HasKey("monedasPorDescarga"))
        {
            PlayerPrefs.SetString("monedasPorDescarga", monedasPorDescarga);
        }

        if (!PlayerPrefs.HasKey("monedasPorEncuesta"))
        {
            PlayerPrefs.SetString("monedasPorEncuesta", monedasPorEncuesta);
        }

        if (!PlayerPrefs.HasKey("monedasFactor"))
        {
            PlayerPrefs.SetString("monedasFactor", monedasFactor);
        }

        if (!PlayerPrefs.HasKey("monedasTotales"))
        {
            PlayerPrefs.SetInt("monedasTotales", 0);
        }

        if (!PlayerPrefs.HasKey("monedasMinijuego"))
        {
            PlayerPrefs.SetInt("monedasMinijuego", 0);
        }

        if (!PlayerPrefs.HasKey("monedasConseguidas"))
        {
            PlayerPrefs.SetInt("monedasConseguidas", 0);
        }

        // Forced to "1" on every launch, whatever a previous session stored.
        PlayerPrefs.SetString("monedasLibremente", "1");

        if (!PlayerPrefs.HasKey("encuestaRealizada"))
        {
            PlayerPrefs.SetInt("encuestaRealizada", 0);
        }

        if (!PlayerPrefs.HasKey("mostrarEncuesta"))
        {
            PlayerPrefs.SetString("mostrarEncuesta", mostrarEncuesta);
        }

        if (!PlayerPrefs.HasKey("numero_partidas_anuncios_minijuego"))
        {
            PlayerPrefs.SetString("numero_partidas_anuncios_minijuego", numeroPartidasParaAnuncioMiniJuego);
        }

        // Reset to 0 on every launch.
        PlayerPrefs.SetInt("control_mensajes_general", 0);


        if (!PlayerPrefs.HasKey("file_MostrarAdsFinalOpcion"))
        {
            PlayerPrefs.SetString("file_MostrarAdsFinalOpcion", mostarAdsFinalOpcion);
        }

        if (!PlayerPrefs.HasKey("file_FrecuenciaMostrarAdsFinalOpcion"))
        {
            PlayerPrefs.SetString("file_FrecuenciaMostrarAdsFinalOpcion", porcentajeMostarAdsFinalOpcion);
        }

        if (!PlayerPrefs.HasKey("LEVEL"))
        {
            PlayerPrefs.SetInt("LEVEL", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_1"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_1", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_2"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_2", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_3"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_3", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_4"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_4", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_5"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_5", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_6"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_6", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_7"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_7", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_8"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_8", 0);
        }

        if (!PlayerPrefs.HasKey("analyticsOpcion_9"))
        {
            PlayerPrefs.SetInt("analyticsOpcion_9", 0);
        }

        // Seeded once only, unlike urlAplicacion and the other URLs below. A changed privacy URL
        // in the Inspector does not reach devices that already hold this key unless other code
        // rewrites it.
        if (!PlayerPrefs.HasKey("politicaPrivacidad"))
        {
            PlayerPrefs.SetString("politicaPrivacidad", urlPoliticaPrivacidad);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_1"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_1", opcionDesbloqueada_1);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_2"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_2", opcionDesbloqueada_2);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_3"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_3", opcionDesbloqueada_3);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_4"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_4", opcionDesbloqueada_4);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_5"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_5", opcionDesbloqueada_5);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_6"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_6", opcionDesbloqueada_6);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_7"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_7", opcionDesbloqueada_7);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_8"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_8", opcionDesbloqueada_8);
        }

        if (!PlayerPrefs.HasKey("opcionDesbloqueada_9"))
        {
            PlayerPrefs.SetString("opcionDesbloqueada_9", opcionDesbloqueada_9);
        }

        // With the field defaults every slot stores "null". So unless these keys are changed
        // elsewhere, DescargarSpritesInternet requests no images.
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_1"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_1", file_UrlMiniIconoImagen_1);
        }
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_2"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_2", file_UrlMiniIconoImagen_2);
        }
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_3"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_3", file_UrlMiniIconoImagen_3);
        }
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_4"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_4", file_UrlMiniIconoImagen_4);
        }
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_5"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_5", file_UrlMiniIconoImagen_5);
        }
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_6"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_6", file_UrlMiniIconoImagen_6);
        }
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_7"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_7", file_UrlMiniIconoImagen_7);
        }
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_8"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_8", file_UrlMiniIconoImagen_8);
        }
        if (!PlayerPrefs.HasKey("file_UrlMiniIconoImagen_9"))
        {
            PlayerPrefs.SetString("file_UrlMiniIconoImagen_9", file_UrlMiniIconoImagen_9);
        }




        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_1"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_1", file_PNMiniIconoApp_1);
        }

        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_2"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_2", file_PNMiniIconoApp_2);
        }

        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_3"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_3", file_PNMiniIconoApp_3);
        }

        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_4"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_4", file_PNMiniIconoApp_4);
        }

        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_5"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_5", file_PNMiniIconoApp_5);
        }

        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_6"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_6", file_PNMiniIconoApp_6);
        }

        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_7"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_7", file_PNMiniIconoApp_7);
        }

        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_8"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_8", file_PNMiniIconoApp_8);
        }

        if (!PlayerPrefs.HasKey("file_PNMiniIconoApp_9"))
        {
            PlayerPrefs.SetString("file_PNMiniIconoApp_9", file_PNMiniIconoApp_9);
        }

        // These keys have no public field behind them and always start as the text "null".
        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_1"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_1", "null");
        }

        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_2"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_2", "null");
        }

        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_3"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_3", "null");
        }

        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_4"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_4", "null");
        }

        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_5"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_5", "null");
        }

        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_6"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_6", "null");
        }

        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_7"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_7", "null");
        }

        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_8"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_8", "null");
        }

        if (!PlayerPrefs.HasKey("PNMiniIconoMonedas_9"))
        {
            PlayerPrefs.SetString("PNMiniIconoMonedas_9", "null");
        }
         if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_1"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_1", file_MonedasRequeridasOpcion_1);
        }
        if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_2"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_2", file_MonedasRequeridasOpcion_2);
        }
        if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_3"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_3", file_MonedasRequeridasOpcion_3);
        }
        if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_4"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_4", file_MonedasRequeridasOpcion_4);
        }
        if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_5"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_5", file_MonedasRequeridasOpcion_5);
        }
        if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_6"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_6", file_MonedasRequeridasOpcion_6);
        }
        if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_7"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_7", file_MonedasRequeridasOpcion_7);
        }
        if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_8"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_8", file_MonedasRequeridasOpcion_8);
        }
        if (!PlayerPrefs.HasKey("file_MonedasRequeridasOpcion_9"))
        {
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_9", file_MonedasRequeridasOpcion_9);
        }
         if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_1"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_1", file_NivelRequeridoOpcion_1);
        }
        if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_2"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_2", file_NivelRequeridoOpcion_2);
        }
        if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_3"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_3", file_NivelRequeridoOpcion_3);
        }
        if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_4"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_4", file_NivelRequeridoOpcion_4);
        }
        if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_5"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_5", file_NivelRequeridoOpcion_5);
        }
        if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_6"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_6", file_NivelRequeridoOpcion_6);
        }
        if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_7"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_7", file_NivelRequeridoOpcion_7);
        }
        if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_8"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_8", file_NivelRequeridoOpcion_8);
        }
        if (!PlayerPrefs.HasKey("file_NivelRequeridoOpcion_9"))
        {
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_9", file_NivelRequeridoOpcion_9);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_1"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_1", file_AppRequeridaOpcion_1);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_2"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_2", file_AppRequeridaOpcion_2);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_3"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_3", file_AppRequeridaOpcion_3);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_4"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_4", file_AppRequeridaOpcion_4);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_5"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_5", file_AppRequeridaOpcion_5);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_6"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_6", file_AppRequeridaOpcion_6);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_7"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_7", file_AppRequeridaOpcion_7);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_8"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_8", file_AppRequeridaOpcion_8);
        }
        if (!PlayerPrefs.HasKey("file_AppRequeridaOpcion_9"))
        {
            PlayerPrefs.SetString("file_AppRequeridaOpcion_9", file_AppRequeridaOpcion_9);
        }
        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_1"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_1", file_NumeroDiasOpcion_1);
        }
        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_2"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_2", file_NumeroDiasOpcion_2);
        }
        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_3"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_3", file_NumeroDiasOpcion_3);
        }
        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_4"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_4", file_NumeroDiasOpcion_4);
        }
        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_5"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_5", file_NumeroDiasOpcion_5);
        }

        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_6"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_6", file_NumeroDiasOpcion_6);
        }

        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_7"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_7", file_NumeroDiasOpcion_7);
        }

        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_8"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_8", file_NumeroDiasOpcion_8);
        }

        if (!PlayerPrefs.HasKey("file_NumeroDiasOpcion_9"))
        {
            PlayerPrefs.SetString("file_NumeroDiasOpcion_9", file_NumeroDiasOpcion_9);
        }
        // Seeded from the file_NumeroDiasOpcion_N keys written just above, so this block must stay
        // after them. With the defaults it stores int.Parse("0") = 0. A stored value that is not a
        // whole number makes int.Parse throw, which ends Awake before the downloads start and
        // scene 1 is loaded.
        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_1"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_1", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_1")));
        }

        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_2"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_2", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_2")));
        }

        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_3"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_3", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_3")));
        }

        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_4"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_4", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_4")));
        }

        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_5"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_5", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_5")));
        }

        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_6"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_6", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_6")));
        }

        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_7"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_7", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_7")));
        }

        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_8"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_8", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_8")));
        }

        if (!PlayerPrefs.HasKey("diasQueFaltanOpcion_9"))
        {
            PlayerPrefs.SetInt("diasQueFaltanOpcion_9", int.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_9")));
        }


        // Nothing earlier in Awake reads these keys, so their place in the seeding order does not
        // matter.
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_1"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_1", file_TipoRequerimientoOpcion_1);
        }
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_2"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_2", file_TipoRequerimientoOpcion_2);
        }
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_3"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_3", file_TipoRequerimientoOpcion_3);
        }
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_4"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_4", file_TipoRequerimientoOpcion_4);
        }
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_5"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_5", file_TipoRequerimientoOpcion_5);
        }
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_6"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_6", file_TipoRequerimientoOpcion_6);
        }
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_7"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_7", file_TipoRequerimientoOpcion_7);
        }
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_8"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_8", file_TipoRequerimientoOpcion_8);
        }
        if (!PlayerPrefs.HasKey("file_TipoRequerimientoOpcion_9"))
        {
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_9", file_TipoRequerimientoOpcion_9);
        }

        // %3D and %26 are the URL encodings of = and &. With the default title this stores
        // &referrer=utm_source%3DTitulo_Sin_Espacios%26utm_medium%3DMiniIconos. Both strings are
        // rebuilt every launch, so they follow the current tituloAplicacion, which tituloJuego
        // does not.
        PlayerPrefs.SetString("utmCodigo", "&referrer=utm_source%3D" + tituloAplicacion + "%26utm_medium%3DMiniIconos");
        PlayerPrefs.SetString("utmCodigoObligatorias", "&referrer=utm_source%3D" + tituloAplicacion + "%26utm_medium%3DMiniIconosObligados");

        PlayerPrefs.SetString("urlAplicacion", urlAplicacion);
        PlayerPrefs.SetString("urlFacebook", urlFacebook);
        PlayerPrefs.SetString("urlDesarrollador", urlDesarrollador);




        // The guard makes the first launch store 0 and the increment below raise it to 1. Each
        // later launch adds one, so the second launch stores 2.
        if (!PlayerPrefs.HasKey("SI_numeroSesion"))
        {
            PlayerPrefs.SetInt("SI_numeroSesion", 0);
        }
        PlayerPrefs.SetInt("SI_numeroSesion", PlayerPrefs.GetInt("SI_numeroSesion") + 1);

        // These three are zeroed on every launch, after the session count has been raised.
        PlayerPrefs.SetInt("nivelActualAA", 0);
        PlayerPrefs.SetInt("controlPantallaGA", 0);
        PlayerPrefs.SetInt("partidaSesionAA", 0);

        // Random.value is a float between 0 and 1, so the request is urlFichero1 followed by
        // something like ?t=0.4137. A different query each time keeps HTTP caches from returning
        // an old copy, and the URL must not carry a query of its own.
        var url =  urlFichero1 + "?t=" + Random.value;
        int tiempoMaxEspera = 6000;
        // Each request gets its own one-item listener list holding this component, so both results
        // come back through lecturaTerminada.
        var fLeeFicheroRemoto = new List<CGUtilidadesGeneral.ILeeFicheroRemoto>();
        fLeeFicheroRemoto.Add(this);
        // StartCoroutine returns once the coroutine first yields, so Awake normally reaches the
        // scene load below before either file arrives.
        StartCoroutine(CGUtilidadesGeneral.DescargarFichero(url, tiempoMaxEspera, fLeeFicheroRemoto, 1));


         // The locals are reused with a new list for the second file. The call matches the first
         // except for its URL and the final argument 2.
         url =  urlFichero2 + "?t=" + Random.value;
         tiempoMaxEspera = 6000;
         fLeeFicheroRemoto = new List<CGUtilidadesGeneral.ILeeFicheroRemoto>();
        fLeeFicheroRemoto.Add(this);
        StartCoroutine(CGUtilidadesGeneral.DescargarFichero(url, tiempoMaxEspera, fLeeFicheroRemoto, 2));


        // Called unconditionally here, and again from lecturaTerminada once a file is accepted or
        // after a repeated failure. Scene 1 can therefore be loaded more than once in a launch,
        // and anything it sets up runs once per load.
        SceneManager.LoadScene(1);
    }


    /// <summary>
    /// Handles one remote file result. estado 0 means success and texto is handed to
    /// AnalizarConfigurador; any other estado is a failure, and texto goes into the logged
    /// exception together with indiceFichero.
    /// </summary>
    public void lecturaTerminada(int estado, string texto, int indiceFichero)
    {
        // The whole body runs under lock_, so two reports cannot both find ficheroCargado not yet
        // 0 and both apply a configuration.
        lock (lock_)
        {
            if (ficheroCargado == 0) return; // Se evita que se llame 2 veces (timeout + error)
            if (estado == 0)
            {
                // Set before parsing, so any later report, success or failure, returns at the
                // guard above. The first accepted file wins and later failures are not even
                // logged.
                ficheroCargado = 0;

                // Runs before the analytics event and the sprite download, so any keys it writes
                // are what those two steps read.
                CGUtilidadesGeneral.AnalizarConfigurador(texto);

                googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
                googleAnalytics.LogEvent("FicheroDescargado", "Servidor_" + PlayerPrefs.GetString("file_Server"), "version_Fichero_" + PlayerPrefs.GetString("file_VFile"), 1);




                // Started on this persistent object, so the image downloads keep running after the
                // scene change just below.
                StartCoroutine(DescargarSpritesInternet());
                SceneManager.LoadScene(1);
            }
            else
            {
                // estadoTmp is "1" for the first failure reported and "2" for any later one. If
                // file 2 fails first with the text timeout, the logged exception reads 1:2:
                // timeout.
                string estadoTmp = (ficheroCargado == -1 ? "1" : "2");
                // A failure after an earlier failure means no file has been accepted yet. The app
                // then goes on with the icon URLs already in PlayerPrefs, which are the field
                // defaults on a first run, and still loads scene 1.
                if (ficheroCargado != -1)
                {

                    StartCoroutine(DescargarSpritesInternet());
                    SceneManager.LoadScene(1);

                }
                googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
                googleAnalytics.LogException(estadoTmp + ":" + indiceFichero + ": " + texto, true);
                // Storing the failure's estado is what sends the next failure down the "2" branch.
                // This relies on a failure estado never being -1, the not-yet-reported value; it
                // can never be 0 in this branch.
                ficheroCargado = estado;
            }
            // Runs for every report that gets past the guard. PlayerPrefs.GetInt returns 0 if
            // mp_cantidadAnuncios has never been written.
            print("Cantidad de anuncios" + PlayerPrefs.GetInt("mp_cantidadAnuncios"));





            Debug.Log("lecturaTerminada: " + estado);
        }
    }

    /// <summary>
    /// Downloads the icon images one slot at a time, finishing each before starting the next, and
    /// turns each good download into a sprite in the same slot.
    /// </summary>
    IEnumerator DescargarSpritesInternet()
    {

        print("ruta imagen 1" + PlayerPrefs.GetString("file_UrlMiniIconoImagen_1"));
       
            for (int i = 0; i < 9; i++)
            {

                // Slots whose key holds the text "null" are skipped and keep whatever wwwImagen,
                // wwwSprite and imagenCargada already held.
                if (PlayerPrefs.GetString("file_UrlMiniIconoImagen_" + (i + 1)) != "null")
                {
                    // The try wraps only the constructor because C# does not allow yield return
                    // inside a try block that has a catch, so the wait loop sits outside it. A
                    // throwing constructor only skips this slot, and continue moves on to the next
                    // icon.
                    try
                    {
                        wwwImagen[i] = new WWW(PlayerPrefs.GetString("file_UrlMiniIconoImagen_" + (i + 1)));
                    }
                    catch (System.Exception mensaje)
                    {
                        Debug.LogWarning("ERROR RECOGIENDO IMAGEN " + (i + 1) + " " + mensaje);
                        continue;
                    }



                    // Polls once per frame and logs a line each frame until the download
                    // completes. Later slots wait behind a slow image because nothing else starts
                    // in the meantime.
                    while (!wwwImagen[i].isDone)
                    {
                        Debug.Log("Intentando Descargar Imagen " + (i + 1));

                        yield return null;
                    }

                    if (wwwImagen[i].error != null)
                    {
                        Debug.LogWarning("ERROR AL CARGAR IMAGEN " + (i + 1) + wwwImagen[i].error);
                    }

                    // isDone is always true after the loop above, so this branch turns only on
                    // error being null. A failed slot leaves imagenCargada and wwwSprite
                    // unchanged.
                    if (wwwImagen[i].isDone == true && wwwImagen[i].error == null)
                    {
                        // The sprite covers the whole texture with its pivot at the centre (0.5,
                        // 0.5). A 128 by 128 download gives Rect(0, 0, 128, 128).
                        wwwSprite[i] = Sprite.Create(wwwImagen[i].texture, new Rect(0, 0, wwwImagen[i].texture.width, wwwImagen[i].texture.height), new Vector2(0.5f, 0.5f));

                        // Other code can check this flag to know wwwSprite slot i holds a usable
                        // image.
                        imagenCargada[i] = true;

                    }

                }

           

            }

         // Reached after all nine slots have been tried, whether any image loaded or not. This
         // method raises no other completion signal.
         Debug.LogWarning("COMPROBACION DE ICONOS TERMINADA");

    }

}
