using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Start-up, interface text, changing scene, daily gift, internet check.</summary>
public class ArranqueTests : Prueba
{
    /// <summary>An http server on 127.0.0.1: /config answers a configuration, anything else 404.</summary>
    static HttpListener ServidorHttp(out string url)
    {
        // PuertoLibre returns a port that was free when checked, so the listener can bind it here.
        url = "http://127.0.0.1:" + PuertoLibre() + "/";
        HttpListener http = new HttpListener();
        http.Prefixes.Add(url);
        http.Start();
        // Stop in the caller's finally makes the pending GetContextAsync throw, and the catch then
        // ends the loop.
        Task.Run(async () =>
        {
            while (http.IsListening)
            {
                HttpListenerContext c;
                try { c = await http.GetContextAsync(); } catch (Exception) { return; }
                // The padding spaces, the blank line and the mixed line endings test the
                // configurator: it should store file_Server as "9" and file_VFile as "4".
                byte[] cuerpo = Encoding.UTF8.GetBytes("file_Server$9\r\n\r\n file_VFile $ 4 \n");
                // Any other path answers 404, which the failure test expects to see in its ":2:
                // 404" exception text.
                if (c.Request.Url.AbsolutePath == "/config") c.Response.OutputStream.Write(cuerpo, 0, cuerpo.Length);
                else c.Response.StatusCode = 404;
                c.Response.Close();
            }
        });
        return http;
    }

    [Fact]
    public void ArranqueEscribeValoresAplicaLaConfiguracionYAbreElMenu()
    {
        PlayerPrefs.SetString("mensajeNombre", "Ana");
        PG_Manager_Preload preload = IniciarApp();

        Assert.Equal("PGMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("SI_numeroSesion"));
        Assert.Equal("Ana", PlayerPrefs.GetString("mensajeNombre"));
        // These values come from config.txt in the test output folder, the default for both
        // downloads.
        Assert.Equal("10", PlayerPrefs.GetString("monedasFactor"));
        Assert.Equal("25", PlayerPrefs.GetString("monedasPorVideo"));
        Assert.Equal("com.ejemplo.linterna", PlayerPrefs.GetString("file_PNMiniIconoApp_1"));
        Assert.Contains("StartSession", GoogleAnalyticsV4.Hits);
        // Both downloads read the same file, yet exactly one FicheroDescargado event is expected.
        Assert.Equal(new[] { "LogEvent FicheroDescargado/Servidor_1/version_Fichero_1/1" }, GoogleAnalyticsV4.Hits.Where(h => h.Contains("FicheroDescargado")));
        Assert.True(preload.imagenCargada[0]);
        Assert.False(preload.imagenCargada[1]);
        Assert.Equal("Prank App", Buscar("Titulo").GetComponent<Text>().text);

        // The accumulated laser shots are reported on exit as the last hit.
        PlayerPrefs.SetInt("disparosLaserAcumulados", 3);
        Host.Salir();
        Assert.Equal("LogEvent Laser/DisparosLaser/Disparos/3", GoogleAnalyticsV4.Hits.Last());
    }

    [Fact]
    public void SegundoArranqueGuardaLosValoresYCuentaLaSesion()
    {
        // GetTempFileName creates the file, so it is deleted to make the first launch start with
        // no saved prefs.
        string ruta = Path.GetTempFileName();
        File.Delete(ruta);
        try
        {
            Host.RutaPrefs = ruta;
            IniciarApp();
            PlayerPrefs.SetString("monedasFactor", "3");
            PlayerPrefs.SetInt("control_mensajes_general", 1);
            Host.Salir();

            // Reiniciar discards recorded exceptions, so they are checked before it.
            Assert.Empty(Host.Excepciones);
            Host.Reiniciar();
            Host.RutaPrefs = ruta;
            IniciarApp();
            // The session counter goes from 1 to 2 through the saved file. The "3" written during
            // the first run is not reset to the first start's "10". The message flag is cleared on
            // start.
            Assert.Equal(2, PlayerPrefs.GetInt("SI_numeroSesion"));
            Assert.Equal("3", PlayerPrefs.GetString("monedasFactor"));
            Assert.Equal(0, PlayerPrefs.GetInt("control_mensajes_general"));
        }
        finally { File.Delete(ruta); }
    }

    [Fact]
    public void DescargaHttpSeAplicaYUnFalloPosteriorNoCuenta()
    {
        HttpListener http = ServidorHttp(out string url);
        try
        {
            // The http download succeeds first. The second URL is a missing file, and its failure
            // must not be logged once a download has applied.
            IniciarApp(url + "config", "file:///no/existe/config.txt");
            Assert.Equal("9", PlayerPrefs.GetString("file_Server"));
            Assert.Equal("4", PlayerPrefs.GetString("file_VFile"));
            // Servidor_9 and version_Fichero_4 repeat the file_Server and file_VFile values from
            // the http body.
            Assert.Contains("LogEvent FicheroDescargado/Servidor_9/version_Fichero_4/1", GoogleAnalyticsV4.Hits);
            Assert.DoesNotContain(GoogleAnalyticsV4.Hits, h => h.StartsWith("LogException 2:"));
        }
        finally { http.Stop(); }
    }

    [Fact]
    public void AmbasDescargasFallanYElMenuAbreConLoGuardado()
    {
        HttpListener http = ServidorHttp(out string url);
        try
        {
            // The first download is a missing file and the second gets a 404. Exceptions are
            // numbered by download and must arrive in that order.
            IniciarApp("file:///no/existe/config.txt", url + "nada");
            List<string> fallos = GoogleAnalyticsV4.Hits.Where(h => h.StartsWith("LogException")).ToList();
            Assert.Equal(2, fallos.Count);
            Assert.StartsWith("LogException 1:", fallos[0]);
            Assert.StartsWith("LogException 2:", fallos[1]);
            Assert.Contains(fallos, f => f.Contains(":2: 404"));
            Assert.Equal("PGMenu", Host.EscenaActual);
            // With no download applied, file_Server keeps the start-up value "0".
            Assert.Equal("0", PlayerPrefs.GetString("file_Server"));
            Assert.DoesNotContain(GoogleAnalyticsV4.Hits, h => h.Contains("FicheroDescargado"));
        }
        finally { http.Stop(); }
    }

    class Escuchador : CGUtilidadesGeneral.ILeeFicheroRemoto
    {
        public readonly List<string> resultados = new List<string>();

        /// <summary>
        /// Each callback is recorded as "estado texto indice" so a test can compare whole strings.
        /// </summary>
        public void lecturaTerminada(int estado, string texto, int indiceFichero) { resultados.Add(estado + " " + texto + " " + indiceFichero); }
    }

    [Fact]
    public void DescargaSinRespuestaTerminaPorTimeout()
    {
        // Port 0 lets the system pick a port. The connection is accepted but nothing ever answers,
        // so only the timeout can end the download.
        TcpListener mudo = new TcpListener(IPAddress.Loopback, 0);
        mudo.Start();
        try
        {
            Escuchador escuchador = new Escuchador();
            MonoBehaviour mb = Con<MonoBehaviour>();
            // The expected result is status 1, text "Timeout", and the index 5 passed in here.
            mb.StartCoroutine(CGUtilidadesGeneral.DescargarFichero("http://127.0.0.1:" + ((IPEndPoint)mudo.LocalEndpoint).Port + "/", 100, new List<CGUtilidadesGeneral.ILeeFicheroRemoto> { escuchador }, 5));
            // Frames take real time from here on, so the timeout can actually pass.
            Host.PausaRealMs = 5;
            Assert.True(Host.EsperarHasta(() => escuchador.resultados.Count > 0, 200));
            Assert.Equal(new[] { "1 Timeout 5" }, escuchador.resultados);
        }
        finally { mudo.Stop(); }
    }

    [Fact]
    public void ConfiguradorGuardaClavesRecortadasYRechazaLineaSinDolar()
    {
        // Keys and values are trimmed and empty lines are skipped. With a second $, only the part
        // between the first two is kept: "otra$x$y" stores "x".
        CGUtilidadesGeneral.AnalizarConfigurador(" clave $ valor \n\n otra$x$y\n");
        Assert.Equal("valor", PlayerPrefs.GetString("clave"));
        Assert.Equal("x", PlayerPrefs.GetString("otra"));
        // A non-empty line without $ throws instead of being skipped.
        Assert.Throws<IndexOutOfRangeException>(() => CGUtilidadesGeneral.AnalizarConfigurador("sin dolar"));
    }

    [Fact]
    public void TextosEnElIdiomaDelSistemaOEnIngles()
    {
        Host.Idioma = SystemLanguage.Spanish;
        Con<PG_Manager_Traducciones>(t => { t.English = new TextAsset("one\ntwo\nthree"); t.Spanish = new TextAsset("uno\ndos\ntres"); });
        // A Spanish system language picks the Spanish asset. Index 1 is its second line.
        Assert.Equal("dos", PG_Manager_Traducciones.lineasTextoMotorMultilenguaje[1]);

        // No French asset is given, so the English one is used.
        Host.Idioma = SystemLanguage.French;
        Con<PG_Manager_Traducciones>(t => { t.English = new TextAsset("one\ntwo\nthree"); t.Spanish = new TextAsset("uno\ndos\ntres"); });
        GameObject texto = Objeto("Texto");
        texto.AddComponent<Text>();
        GameObject malla = Objeto("Malla");
        malla.AddComponent<TextMesh>();
        GameObject ambos = Objeto("Ambos");
        ambos.AddComponent<Text>();
        ambos.AddComponent<TextMesh>();
        // lineaDeTextoNumero is 1-based here: 1 gives "one" and 3 gives "three".
        Con<CopitoMotorMultilenguajeText>(c => c.lineaDeTextoNumero = 1, texto);
        Con<CopitoMotorMultilenguajeTextMesh>(c => c.lineaDeTextoNumero = 2, malla);
        // On an object with both Text and TextMesh, this component writes only the Text.
        Con<PG_Traductor_Control>(c => c.lineaDeTextoNumero = 3, ambos);
        // The text is applied during the first frame, not when the component is added.
        Host.UnFrame();
        Assert.Equal("one", texto.GetComponent<Text>().text);
        Assert.Equal("two", malla.GetComponent<TextMesh>().text);
        Assert.Equal("three", ambos.GetComponent<Text>().text);
        Assert.Equal("", ambos.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void SinInglesAvisaYSale()
    {
        // Even with Spanish present, a missing English asset asks to quit and leaves the lines
        // null.
        Host.Idioma = SystemLanguage.English;
        Con<PG_Manager_Traducciones>(t => t.Spanish = new TextAsset("uno"));
        Assert.True(Host.SalidaPedida);
        Assert.Null(PG_Manager_Traducciones.lineasTextoMotorMultilenguaje);
        Assert.Contains("EL IDIOMA INGLES ES OBLIGATORIO", consola.ToString());
    }

    /// <summary>
    /// Index 4 is registered with a single findable object so a test can tell it arrived.
    /// </summary>
    static void EscenaJuego() { Host.RegistrarEscena(4, "Juego", () => new GameObject("ObjetoJuego")); }

    [Fact]
    public void BotonAbrirEscenaMuestraCargandoPublicidadYLlegaAlMenu()
    {
        IniciarApp();
        PlayerPrefs.SetString("file_FrecuenciaMostrarAdsFinalOpcion", "101");
        // This starts at 3 so that reaching the menu can be seen resetting it to 1.
        Mensajes.varPantallaActual = 3;
        Camera anterior = Camera.main;
        Clic("botonAbrirEscena");

        Assert.True(Mensajes.FondoNegro.activeSelf);
        Assert.True(Mensajes.LoadingIcono.activeSelf);
        // The loading screen shows "30%" right after the click, before any frame runs.
        Assert.Equal("30%", Mensajes.LoadingProgresoTexto.text);
        Assert.Contains("Interstitial", AdinCube.Registro);
        Assert.Equal(0, PlayerPrefs.GetInt("pg_reproducirMusica"));
        Assert.True(Mensajes.bloqueoBotones);

        Host.Frames(3);
        // Unity's == reports destroyed objects as null while the reference itself is not null, so
        // Assert.Null would fail here.
        Assert.True(anterior == null);
        Assert.NotNull(Camera.main);
        Assert.False(Mensajes.FondoNegro.activeSelf);
        Assert.False(Mensajes.LoadingProgresoTexto.gameObject.activeSelf);
        Assert.False(Mensajes.bloqueoBotones);
        Assert.Equal(1, Mensajes.varPantallaActual);
    }

    [Fact]
    public void CargarEscenaPorNumeroRecargaUOpcionElegidaYErrores()
    {
        IniciarApp();
        EscenaJuego();
        PlayerPrefs.SetString("file_MostrarAdsFinalOpcion", "0");
        PlayerPrefs.SetString("file_FrecuenciaMostrarAdsFinalOpcion", "101");

        Mensajes.tipoAnimacionMensaje = 4;
        // An empty name with number 0 is rejected. The black background and the button lock are
        // undone.
        Mensajes.CargarEscena(false, false, false, "", 0);
        Assert.Contains("ERROR AL CARGAR LA ESCENA, NOMBRE O NUMERO DE ESCENA NULO", consola.ToString());
        Assert.False(Mensajes.FondoNegro.activeSelf);
        Assert.False(Mensajes.bloqueoBotones);
        // Scene 4 is registered, yet this call logs a load failure and still leaves the background
        // off.
        Mensajes.CargarEscena(false, false, false, "", 4);
        Assert.Contains("ALGO HA FALLADO AL INTENTAR CARGAR ESCENA", consola.ToString());
        Assert.False(Mensajes.FondoNegro.activeSelf);

        Camera anterior = Camera.main;
        // This reload of the current scene shows no black background and reaches PGMenu after one
        // frame.
        Mensajes.CargarEscena(true, false, false, "", 0, true);
        Assert.False(Mensajes.FondoNegro.activeSelf);
        Host.UnFrame();
        Assert.True(anterior == null);
        Assert.Equal("PGMenu", Host.EscenaActual);
        PlayerPrefs.SetString("file_MostrarAdsFinalOpcion", "1");
        PlayerPrefs.SetString("file_FrecuenciaMostrarAdsFinalOpcion", "0");
        Mensajes.CargarEscena(true, false, false, "", 0, true);
        Assert.DoesNotContain("Interstitial", AdinCube.Registro);

        // opcionElegida 2 ends in the scene registered as 4, "Juego", four frames after the click.
        PlayerPrefs.SetInt("opcionElegida", 2);
        Host.UnFrame();
        Host.Clic(Con<PG_Control_Botones_General>(b => b.tipoBoton = PG_Control_Botones_General.tipoDeBoton.botonCargarOpcionElegida).gameObject);
        Assert.True(Mensajes.FondoNegro.activeSelf);
        Host.Frames(4);
        Assert.Equal("Juego", Host.EscenaActual);
        Assert.NotNull(Buscar("ObjetoJuego"));
    }

    [Fact]
    public void IlusionElegidaYBotonAtrasCambianDeEscena()
    {
        Managers();
        EscenaJuego();
        // The camera is named "Main Camera" so Camera.main finds it. After 0.3 s the click moves
        // it to x 65.
        Transform camara = Con<Camera>(null, Objeto("Main Camera")).transform;
        PlayerPrefs.SetInt("pg_reproducirMusica", 1);
        PlayerPrefs.SetInt("opcionElegida", 2);
        Host.Clic(Con<CargarIlusionElegida>().gameObject);
        Assert.Equal(0, PlayerPrefs.GetInt("pg_reproducirMusica"));
        Host.Esperar(0.3f);
        Assert.Equal(65f, camara.position.x);
        Assert.Equal("Juego", Host.EscenaActual);

        Host.RegistrarEscena(1, "PGMenu", () => new GameObject("Menu"));
        Con<cambiarEscenaPulsarBotonMovil>(c => c.escenaACambiar = 1);
        // The back key with escenaACambiar 1 loads PGMenu after one frame.
        Host.Atras();
        Host.UnFrame();
        Assert.Equal("PGMenu", Host.EscenaActual);
    }

    /// <summary>One launch of the example with the web stand-in giving this date, until the date is read.</summary>
    void Sesion(string ruta, DateTime fecha)
    {
        using (ServidorFecha web = new ServidorFecha(0, fecha))
        {
            // Reiniciar discards recorded exceptions, so each session checks them first.
            Assert.Empty(Host.Excepciones);
            Host.Reiniciar();
            Host.RutaPrefs = ruta;
            Proxy(web);
            // The console keeps growing across sessions in one test. The marker is counted before
            // start, and the wait is for one more occurrence.
            int leidas = consola.ToString().Split("despues de analizar fecha").Length;
            IniciarApp();
            // Real pauses let the web request finish between frames. They are reset so later waits
            // run at full speed.
            Host.PausaRealMs = 10;
            Assert.True(Host.EsperarHasta(() => consola.ToString().Split("despues de analizar fecha").Length > leidas, 1000));
            Host.PausaRealMs = 0;
        }
    }

    [Fact]
    public void RegaloDiarioUnaVezPorFechaYOpcionPorDias()
    {
        string ruta = Path.GetTempFileName();
        File.Delete(ruta);
        try
        {
            // On the first session, the date is stored, the chest shows, and option 6 stays locked
            // with 2 days to go.
            Sesion(ruta, new DateTime(2026, 12, 14));
            Assert.Equal(new DateTime(2026, 12, 14).ToShortDateString(), PlayerPrefs.GetString("fechaPrimeraSesion"));
            Assert.True(Mensajes.CofreRegalo.activeSelf);
            Assert.Equal(2, PlayerPrefs.GetInt("diasQueFaltanOpcion_6"));
            Assert.Equal("0", PlayerPrefs.GetString("opcionDesbloqueada_6"));
            Clic("CofreRegalo");
            // Opening the chest pays 1000 coins. The chest hides itself after about 2 seconds.
            Assert.Equal(1000, PlayerPrefs.GetInt("monedasConseguidas"));
            Assert.True(Buscar("CofreAbierto").activeSelf);
            Host.Esperar(2.1f);
            Assert.False(Mensajes.CofreRegalo.activeSelf);
            Host.Salir();

            // The same date again shows no chest: the gift is once per date.
            Sesion(ruta, new DateTime(2026, 12, 14));
            Assert.False(Mensajes.CofreRegalo.activeSelf);
            Host.Salir();

            // Two days later (14 to 16), the chest shows again and the first date is unchanged.
            // The countdown goes from 2 to 0, which unlocks option 6.
            Sesion(ruta, new DateTime(2026, 12, 16));
            Assert.True(Mensajes.CofreRegalo.activeSelf);
            Assert.Equal(new DateTime(2026, 12, 14).ToShortDateString(), PlayerPrefs.GetString("fechaPrimeraSesion"));
            Assert.Equal(0, PlayerPrefs.GetInt("diasQueFaltanOpcion_6"));
            Assert.Equal("1", PlayerPrefs.GetString("opcionDesbloqueada_6"));
        }
        finally { File.Delete(ruta); }
    }

    [Fact]
    public void CofreLaserPagaTambienSuCantidadUnaSolaVezYSeOculta()
    {
        IniciarApp();
        PG_RegaloDiario cofre = Mensajes.CofreRegalo.GetComponent<PG_RegaloDiario>();
        cofre.cofreRegaloLaser = true;
        Mensajes.MostrarRegalo();
        // One frame lets MostrarRegalo take effect before the clicks.
        Host.UnFrame();
        Clic("CofreRegalo");
        Clic("CofreRegalo");
        // Two clicks pay 1150 in all. The second click adds nothing.
        Assert.Equal(1150, PlayerPrefs.GetInt("monedasConseguidas"));
        Host.Esperar(2.1f);
        Assert.False(Mensajes.CofreRegalo.activeSelf);
        Assert.True(cofre.cofreCerrado.activeSelf && !cofre.cofreAbierto.activeSelf);
    }

    [Fact]
    public void SinWebReintentaUnaVezYSeRinde()
    {
        // The stored string "null" stands for no saved date and must survive a failed check.
        PlayerPrefs.SetString("fechaUltimaSesion", "null");
        // The constructor left the proxy on a closed port, so every server attempt fails.
        Con<PG_Control_Fecha_Internet>();
        Host.PausaRealMs = 5;
        Host.Esperar(12f);
        string salida = consola.ToString();
        // Two "Servidor Probado" lines mean one try and one retry before giving up.
        Assert.Equal(2, salida.Split("Servidor Probado").Length - 1);
        Assert.Contains("todas las corrutinas paradas", salida);
        Assert.Equal("null", PlayerPrefs.GetString("fechaUltimaSesion"));
    }

    [Fact]
    public void CertificadoDeRaizDesconocidaSeRechaza()
    {
        using (RSA rsa = RSA.Create(2048))
        using (X509Certificate2 propio = new CertificateRequest("CN=google.com", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1)))
        using (X509Chain cadena = new X509Chain())
        {
            // Revocation is off, so the chain fails only because the root is unknown.
            cadena.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            Assert.False(cadena.Build(propio));
            // The callback must agree with the chain result and reject the certificate.
            Assert.False(Con<PG_Control_Fecha_Internet>().ValidarCertificado(null, propio, cadena, SslPolicyErrors.RemoteCertificateChainErrors));
        }
    }

    [Fact]
    public void ConexionAInternetSoloConLaWeb()
    {
        // ServidorFecha is given no date here, and it still counts as a working connection.
        using (ServidorFecha web = new ServidorFecha(0, null))
        {
            Proxy(web);
            Assert.True(CGUtilidadesGeneral.ComprobarConexionInternet());
        }
        // With the proxy on a closed port, the check must report no connection.
        Proxy(null);
        Assert.False(CGUtilidadesGeneral.ComprobarConexionInternet());
    }
}
