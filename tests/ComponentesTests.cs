using System.Linq;
using System.Reflection;
using TalroDor.AA;
using TalroDor.Popups;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Sound, survey, share, links, rewarded video, ads, analytics, theme, self-contained
/// pop-ups, small effects.</summary>
public class ComponentesTests : Prueba
{
    static AudioSource Fuente(string campo)
    {
        // This reads private AudioSource fields by name. A renamed field makes GetField return
        // null and this line throw.
        return (AudioSource)typeof(PG_Control_Audio_Efectos).GetField(campo, BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(Object.FindObjectOfType<PG_Control_Audio_Efectos>());
    }

    [Fact]
    public void SonidoSoloConAudioActivoYBotonesQueCambianMusicaYEfectos()
    {
        Managers();
        PlayerPrefs.SetInt("pg_reproducirMusica", 0);
        PG_Control_Audio_Efectos audio = Object.FindObjectOfType<PG_Control_Audio_Efectos>();
        audio.PlaySonidoAbrirMensaje();
        // Effects play while audio is on, even with music off.
        Assert.True(Fuente("reproductorAudio_2").isPlaying);
        audio.SilenciarAudio();
        audio.PlaySonidoCerrarMensaje();
        // After SilenciarAudio, neither effect source plays.
        Assert.False(Fuente("reproductorAudio_2").isPlaying || Fuente("reproductorAudio_3").isPlaying);

        Con<PG_PlayMusicaFondoMenuPrincipal>();
        Host.UnFrame();
        // Menu music starts and switches the music setting back to 1.
        Assert.True(Fuente("reproductorMusica_1").isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("pg_reproducirMusica"));

        // The indicators start inactive, so their state shows what the button set when it was
        // built.
        GameObject si = Objeto("Si", null, false), no = Objeto("No", null, false);
        PG_ConfiguradorBotonesAudio musica = Con<PG_ConfiguradorBotonesAudio>(b => { b.tipoMusica = true; b.botonActivado = si; b.botonDesactivado = no; });
        Assert.True(si.activeSelf && !no.activeSelf);
        Host.Clic(musica.gameObject);
        Assert.False(Fuente("reproductorMusica_1").isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("pg_reproducirMusica"));
        Assert.True(!si.activeSelf && no.activeSelf);
        Host.Clic(musica.gameObject);
        Assert.True(Fuente("reproductorMusica_1").isPlaying && si.activeSelf);

        GameObject si2 = Objeto("Si2", null, false), no2 = Objeto("No2", null, false);
        PG_ConfiguradorBotonesAudio efectos = Con<PG_ConfiguradorBotonesAudio>(b => { b.tipoAudio = true; b.botonActivado = si2; b.botonDesactivado = no2; });
        // Audio was silenced above, so the effects button starts in its off state.
        Assert.True(!si2.activeSelf && no2.activeSelf);
        Host.Clic(efectos.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("pg_reproducirAudio"));
        Assert.True(Fuente("reproductorAudio_1").isPlaying && si2.activeSelf);
        Host.Clic(efectos.gameObject);
        Assert.Equal(0, PlayerPrefs.GetInt("pg_reproducirAudio"));
        Assert.True(!Fuente("reproductorAudio_1").isPlaying && no2.activeSelf);
        // Clicks leave the button at scale one.
        Assert.Equal(Vector3.one.ToString(), efectos.transform.localScale.ToString());
    }

    static controlBotonesEncuesta Paso(GameObject actual, GameObject siguiente, System.Action<controlBotonesEncuesta> preparar)
    {
        // Each step's button is a child of its own step.
        return Con<controlBotonesEncuesta>(c => { c.mensajeActual = actual; c.mensajeSiguiente = siguiente; preparar(c); }, Objeto("Boton", actual));
    }

    [Fact]
    public void EncuestaGuardaCadaRespuestaYAlElegirAvatarEnviaYPaga()
    {
        Managers();
        Host.Idioma = SystemLanguage.Spanish;
        PlayerPrefs.SetString("monedasPorEncuesta", "100");
        GameObject contador = Objeto("Contador");
        contador.AddComponent<Text>();
        Con<PG_ContadorDeMonedas>(null, contador);
        // Only step 0 starts visible.
        GameObject[] m = Enumerable.Range(0, 6).Select(i => Objeto("Paso" + i, null, i == 0)).ToArray();
        controlBotonesEncuesta si = Paso(m[0], m[1], c => c.EncuestaSi = true);
        controlBotonesEncuesta opcion = Paso(m[1], m[2], c => c.EncuestaOpcion_3 = true);
        GameObject aviso = Objeto("Aviso", null, false);
        InputField entrada = Objeto("Entrada").AddComponent<InputField>();
        controlBotonesEncuesta texto = Paso(m[2], m[3], c => { c.EncuestaTextoLibre = true; c.entradaTexto = entrada; c.advertenciaEscribeAqui = aviso; });
        controlBotonesEncuesta edad = Paso(m[3], m[4], c => c.EncuestaEdad_3 = true);
        controlBotonesEncuesta avatar = Paso(m[4], m[5], c => c.EncuestaAvatar_2 = true);
        controlBotonesEncuesta fin = Paso(m[5], null, c => c.EncuestaOpcion_Fin = true);

        Host.Clic(si.gameObject);
        Host.Clic(opcion.gameObject);
        Host.Clic(texto.gameObject);
        // Empty free text shows the warning and stays on step 2.
        Assert.True(aviso.activeSelf && m[2].activeSelf);
        entrada.text = "divertida";
        Host.Clic(texto.gameObject);
        Host.Clic(edad.gameObject);
        Host.Clic(avatar.gameObject);
        Assert.True(m[5].activeSelf && !m[4].activeSelf);
        // Only the SI answer is sent on its own. The answers go in one event on the avatar click,
        // language first and free text last.
        Assert.Equal(new[] { "LogEvent Encuesta/aaEncuesta_SI//1", "LogEvent Encuesta/DatosEncuesta/Spanish;3;2;2;divertida/1" }, GoogleAnalyticsV4.Hits);
        Assert.Equal(100, PlayerPrefs.GetInt("monedasConseguidas"));

        PlayerPrefs.SetInt("control_mensajes_general", 1);
        Host.Clic(fin.gameObject);
        // The final button destroys its step, marks the survey done and clears the message flag.
        Assert.True(m[5] == null);
        Assert.Equal(1, PlayerPrefs.GetInt("encuestaRealizada"));
        Assert.Equal(0, PlayerPrefs.GetInt("control_mensajes_general"));

        PlayerPrefs.SetInt("encuestaRealizada", 0);
        GameObject rechazo = Objeto("Rechazo");
        // Refusing also marks the survey done and destroys its own message.
        Host.Clic(Paso(rechazo, null, c => c.EncuestaNo_No = true).gameObject);
        Assert.True(rechazo == null);
        Assert.Equal(1, PlayerPrefs.GetInt("encuestaRealizada"));
    }

    [Fact]
    public void CompartirEnviaTituloTextoYEnlaceYPagaSoloLaPrimeraVez()
    {
        IniciarApp();
        const string texto = "Plantilla_Ejemplo |  | Try this app, it is great fun! https://play.google.com/store/apps/details?id=com.ejemplo.plantilla&referrer=utm_source%3DCompartir%26utm_medium%3DShare";
        Clic("botonCompartir");
        Assert.Equal(texto, Host.Comparticiones[0]);
        // The first share pays 200 coins.
        Assert.Equal(200, PlayerPrefs.GetInt("monedasConseguidas"));
        Share share = Con<Share>(s => s.lineaTextoShare = 56);
        // One frame lets Share start before its click.
        Host.UnFrame();
        Host.Clic(share.gameObject);
        Assert.Equal(new[] { texto, texto }, Host.Comparticiones);
        // haCompartido is set by the first share, so the second pays nothing. Clearing it pays
        // again, which gives 400.
        Assert.Equal(200, PlayerPrefs.GetInt("monedasConseguidas"));
        PlayerPrefs.SetInt("haCompartido", 0);
        Host.Clic(share.gameObject);
        Assert.Equal(400, PlayerPrefs.GetInt("monedasConseguidas"));
    }

    [Fact]
    public void ValorarPoliticaYSalirAbrenSusEnlacesOTerminan()
    {
        IniciarApp();
        PG_Manager_Mensajes m = Mensajes;
        Clic("botonValorar");
        Clic("botonMostrarPolitica");
        // This opens the rating message and no URL, which is why six clicks give five URLs.
        Clic("botonMensajeValorar");
        Host.Esperar(0.5f);
        // With cerrarMensajeActual set, this click also closes the open rating message.
        Buscar("botonValorar").GetComponent<PG_Control_Botones_General>().cerrarMensajeActual = true;
        Clic("botonValorar");
        Host.Esperar(0.5f);
        Assert.False(m.MensajeValorar.activeSelf);
        GameObject valorar = Con<ValorarAplicacion>().gameObject, politica = Con<PG_Abrir_Politica>().gameObject;
        Host.UnFrame();
        Host.Clic(valorar);
        Host.Clic(politica);
        const string app = "https://play.google.com/store/apps/details?id=com.ejemplo.plantilla", urlPolitica = "https://ejemplo.com/politica.html";
        Assert.Equal(new[] { app, urlPolitica, app, app, urlPolitica }, Host.UrlsAbiertas);
        Assert.False(Host.SalidaPedida);
        Clic("botonSalirDeLaAplicacion");
        Assert.True(Host.SalidaPedida);
    }

    [Fact]
    public void VideoCompletadoPagaYRegistraSoloConElBotonActivoYElCartelAbreSuMensaje()
    {
        IniciarApp();
        Clic("botonMensajeTiendaMonedas");
        Host.Esperar(0.5f);
        Clic("BotonVideo");
        // The video is shown and then the next one is fetched.
        Assert.Equal(new[] { "Rewarded", "Rewarded Fetch" }, AdinCube.Registro.Where(r => r.StartsWith("Rewarded")));
        // The reward is monedasPorVideo from the config, 25.
        Assert.Equal(25, PlayerPrefs.GetInt("monedasConseguidas"));
        Assert.Contains("LogEvent Publicidad/VideoRecompensa/ZonaMonedas/1", GoogleAnalyticsV4.Hits);
        Mensajes.CerrarMensajeActual();
        Host.Esperar(0.5f);
        // With the shop message closed, a completed video pays nothing.
        AdinCube.Rewarded.Show();
        Assert.Equal(25, PlayerPrefs.GetInt("monedasConseguidas"));

        GameObject popup = Objeto("MensajeVerVideo", null, false);
        Con<controlMensajeVerVideoAA>(c => c.mensajeVerVideo = popup);
        // The level appears in the event as "Pantalla 4".
        PlayerPrefs.SetInt("LEVEL_PLAYED", 4);
        Host.Clic(Con<AA_verVideoRecompensaCartel>().gameObject);
        Assert.Equal("LogEvent Publicidad/Pulsado Cartel AA/Pantalla 4/1", GoogleAnalyticsV4.Hits.Last());
        Assert.True(popup.activeSelf);
    }

    [Fact]
    public void MenuMuestraBannerYElFinDelSustoOcultaYMueveLaCamara()
    {
        PlayerPrefs.SetInt("usandoPersonalizado", 3);
        Con<ControladorMenuPrincipal>();
        Host.UnFrame();
        // The menu clears usandoPersonalizado and shows a bottom banner.
        Assert.Equal(0, PlayerPrefs.GetInt("usandoPersonalizado"));
        Assert.Equal(new[] { "Banner BANNER BOTTOM" }, AdinCube.Registro);

        Con<Camera>(null, Objeto("Main Camera"));
        GameObject canvas = Objeto("Canvas"), fondo = Objeto("Fondo");
        // Built inactive, so enabling it runs the end-of-scare step.
        PG_Sustos_Final_Animacion susto = Con<PG_Sustos_Final_Animacion>(s => { s.elCanvas = canvas; s.elFondo = fondo; }, Objeto("Susto", null, false));
        susto.gameObject.SetActive(true);
        Assert.False(canvas.activeSelf || fondo.activeSelf);
        Host.Esperar(0.3f);
        Assert.Equal(9.95f, Camera.main.transform.position.x);
        // The end of the scare adds one ad entry after the banner.
        Assert.Equal(2, AdinCube.Registro.Count);
    }

    [Fact]
    public void AnaliticasEnvianSesionPantallaYEventoEnOrdenSegunSusBanderas()
    {
        Con<GoogleAnalyticsV4>(null, Objeto("GAv4"));
        Con<AnaliticScrip>(a => { a.soloStartSesion = true; a.soloMostrarPantalla = true; a.nombrePantalla = "Menu"; });
        Host.UnFrame();
        // StartSession is sent before LogScreen.
        Assert.Equal(new[] { "StartSession", "LogScreen Menu" }, GoogleAnalyticsV4.Hits);

        GoogleAnalyticsV4.Hits.Clear();
        AnaliticsGeneral alStart = Con<AnaliticsGeneral>(a => { a.usarAlStart = true; a.soloMostrarPantalla = true; a.nombrePantalla = "Opciones"; a.soloMostrarEvento = true; a.categoriaEvento = "Cat"; a.accionEvento = "Acc"; a.etiquetaEvento = "Etq"; a.valorEvento = 7; });
        Host.UnFrame();
        Host.Clic(alStart.gameObject);
        // usarAlStart sends on Start only, so the click adds nothing.
        Assert.Equal(new[] { "LogScreen Opciones", "LogEvent Cat/Acc/Etq/7" }, GoogleAnalyticsV4.Hits);

        GoogleAnalyticsV4.Hits.Clear();
        AnaliticsGeneral alClic = Con<AnaliticsGeneral>(a => { a.usarAlClick = true; a.soloStartSesion = true; a.soloMostrarPantalla = true; a.nombrePantalla = "Tienda"; a.soloMostrarEvento = true; a.categoriaEvento = "C"; a.accionEvento = "A"; });
        Host.UnFrame();
        Assert.Empty(GoogleAnalyticsV4.Hits);
        Host.Clic(alClic.gameObject);
        // Nothing is sent on Start. The click sends all three, and an unset label and value give
        // "C/A//0".
        Assert.Equal(new[] { "StartSession", "LogScreen Tienda", "LogEvent C/A//0" }, GoogleAnalyticsV4.Hits);
    }

    [Fact]
    public void TemaPintaCadaComponenteConSuColorBordeYFuenteSalvoExcepciones()
    {
        Color rojo = new Color(1f, 0f, 0f), azul = new Color(0f, 0f, 1f), verde = new Color(0f, 1f, 0f);
        Font principal = new Font(), secundaria = new Font();
        PG_Reskinator_General tema = Con<PG_Reskinator_General>(t =>
        {
            t.usarReskinator = true; t.colorTexto = rojo; t.colorBordeTexto = azul; t.colorIconos = verde;
            t.fuenteGeneral = principal; t.fuenteSecundaria = secundaria;
        });
        GameObject Todo(PG_Reskinator_Objeto.enumTipoColorParaUsar tipo, PG_Reskinator_Objeto.enumTipoFuente fuente, bool excluir)
        {
            GameObject go = Objeto("Pintado");
            go.AddComponent<Image>(); go.AddComponent<SpriteRenderer>(); go.AddComponent<Text>(); go.AddComponent<TextMesh>(); go.AddComponent<Outline>();
            Con<PG_Reskinator_Objeto>(r => { r.tipoColorParaUsar = tipo; r.tipoFuenteParaUsar = fuente; r.noUsarReskinator = excluir; }, go);
            return go;
        }
        GameObject texto = Todo(PG_Reskinator_Objeto.enumTipoColorParaUsar.colorTexto, PG_Reskinator_Objeto.enumTipoFuente.fuenteSecundaria, false);
        GameObject icono = Todo(PG_Reskinator_Objeto.enumTipoColorParaUsar.colorIconos, PG_Reskinator_Objeto.enumTipoFuente.noUsarFuente, false);
        GameObject excluido = Todo(PG_Reskinator_Objeto.enumTipoColorParaUsar.colorTexto, PG_Reskinator_Objeto.enumTipoFuente.fuentePrincipal, true);
        Host.UnFrame();
        // The text color type paints Image, SpriteRenderer, Text and TextMesh red. The outline
        // gets the border blue.
        Assert.Equal(new[] { rojo, rojo, rojo, rojo, azul }.Select(c => c.ToString()), new[] { texto.GetComponent<Image>().color, texto.GetComponent<SpriteRenderer>().color,
            texto.GetComponent<Text>().color, texto.GetComponent<TextMesh>().color, texto.GetComponent<Outline>().effectColor }.Select(c => c.ToString()));
        Assert.Same(secundaria, texto.GetComponent<Text>().font);
        Assert.Same(secundaria, texto.GetComponent<TextMesh>().font);
        Assert.Equal(verde.ToString(), icono.GetComponent<Text>().color.ToString());
        // The icon type leaves the outline at its default and sets no font.
        Assert.Equal(default(Color).ToString(), icono.GetComponent<Outline>().effectColor.ToString());
        Assert.Null(icono.GetComponent<Text>().font);
        // noUsarReskinator leaves the Image at its default white.
        Assert.Equal(Color.white.ToString(), excluido.GetComponent<Image>().color.ToString());

        // The theme is applied when each object starts, so turning it off only affects objects
        // built later.
        tema.usarReskinator = false;
        GameObject apagado = Todo(PG_Reskinator_Objeto.enumTipoColorParaUsar.colorTexto, PG_Reskinator_Objeto.enumTipoFuente.fuentePrincipal, false);
        Host.UnFrame();
        Assert.Equal(Color.white.ToString(), apagado.GetComponent<Text>().color.ToString());
        Assert.Null(apagado.GetComponent<Text>().font);
    }

    [Fact]
    public void MensajePropioCreceConSonidoYAtrasLoCierraSalvoEncuestaORegalo()
    {
        Managers();
        Camera camara = Con<Camera>(null, Objeto("Main Camera"));
        // The pop-up takes the camera's x and y with z 0: (20, 5, 0).
        camara.transform.position = new Vector3(20f, 5f, -10f);
        GameObject Popup(System.Action<MostrarMensajeAgrandar> preparar)
        {
            GameObject go = Objeto("Popup");
            // Starting at scale 2, it reaches 2.4 at 0.2 s and 1.8 at 0.3 s, then settles back to
            // 2.
            go.transform.localScale = new Vector3(2f, 2f, 1f);
            Con(preparar, go);
            return go;
        }
        GameObject normal = Popup(p => { });
        GameObject encuesta = Popup(p => p.soloEncuesta = true);
        GameObject regalo = Popup(p => p.soloRegaloDiario = true);
        regalo.AddComponent<Animator>().enabled = false;
        Host.UnFrame();
        Assert.Equal("(20, 5, 0)", normal.transform.position.ToString());
        Assert.True(Fuente("reproductorAudio_2").isPlaying);
        Host.Esperar(0.2f);
        Assert.Equal("(2.4, 2.4, 1)", normal.transform.localScale.ToString());
        Host.Esperar(0.1f);
        Assert.Equal("(1.8, 1.8, 1)", normal.transform.localScale.ToString());
        // A gift pop-up with a disabled Animator stays at zero scale. After about 2.5 s it returns
        // to 2 and the Animator is enabled.
        Assert.Equal("(0, 0, 1)", regalo.transform.localScale.ToString());
        Host.Esperar(2.5f);
        Assert.Equal("(2, 2, 1)", regalo.transform.localScale.ToString());
        Assert.True(regalo.GetComponent<Animator>().enabled);

        PlayerPrefs.SetInt("control_mensajes_general", 1);
        Host.Atras();
        Host.Esperar(0.3f);
        // Back closes the plain pop-up but not the survey or gift ones, and clears the message
        // flag.
        Assert.True(normal == null);
        Assert.False(encuesta == null || regalo == null);
        Assert.Equal(0, PlayerPrefs.GetInt("control_mensajes_general"));

        PlayerPrefs.SetInt("control_mensajes_general", 1);
        GameObject padre = Objeto("Padre");
        GameObject cerrar = Objeto("Cerrar", padre);
        Con<cerrarMensajePadre>(null, cerrar);
        Host.Clic(cerrar);
        Assert.Equal(0, PlayerPrefs.GetInt("control_mensajes_general"));
        Assert.True(Fuente("reproductorAudio_3").isPlaying);
        Host.Esperar(0.1f);
        // The parent shrinks and is destroyed within 0.25 s, with the close sound.
        Assert.InRange(padre.transform.localScale.x, 0.01f, 0.99f);
        Host.Esperar(0.15f);
        Assert.True(padre == null);
    }

    [Fact]
    public void CuentaAtrasPantallaVibracionInclinacionColorYOrden()
    {
        Text texto = Objeto("Texto").AddComponent<Text>();
        CuentaAtras cuenta = Con<CuentaAtras>(c => { c.Texto = texto; c.varContadorInicial = 3; });
        Host.UnFrame();
        Assert.Equal("3", texto.text);
        Host.Esperar(1f);
        Assert.Equal("2", texto.text);
        Host.Esperar(1f);
        Assert.Equal("1", texto.text);
        Assert.False(cuenta == null);
        Host.Esperar(1f);
        // It counts 3, 2, 1 a second apart, then destroys itself.
        Assert.True(cuenta == null);

        Con<NoApagarPantallaMovil>();
        Host.UnFrame();
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        Vibrar_al_Susto susto = Con<Vibrar_al_Susto>();
        susto.gameObject.SetActive(false);
        susto.gameObject.SetActive(true);
        // It vibrates on each enable, once when built and once when re-enabled.
        Assert.Equal(2, Host.Vibraciones);

        Transform girado = Con<rotarAcelerometro>().transform;
        Input.acceleration = new Vector3(0.5f, 0f, 0f);
        Host.Frames(10);
        // rotation.z is a quaternion component, not degrees. The object eases toward the tilt over
        // frames.
        Assert.InRange(girado.rotation.z, 0.29f, 0.31f);
        Host.Frames(40);
        Assert.InRange(girado.rotation.z, 0.99f, 1.04f);
        Input.acceleration = new Vector3(-0.1f, 0f, 0f);
        Host.Frames(40);
        Assert.InRange(girado.rotation.z, -0.03f, 0.03f);

        Camera camara = Con<Camera>(c => c.backgroundColor = new Color(0.2f, 0.3f, 0.4f), Objeto("Main Camera"));
        GameObject cara = Objeto("Cara", null, false);
        SpriteRenderer sprite = cara.AddComponent<SpriteRenderer>();
        Con<cambiar_color_cara_juego_aa>(null, cara);
        cara.SetActive(true);
        // On enable, the sprite takes the camera's background color.
        Assert.Equal(camara.backgroundColor.ToString(), sprite.color.ToString());

        GameObject malla = Objeto("Malla");
        MeshRenderer render = malla.AddComponent<MeshRenderer>();
        Con<PG_Util_OrdenEnCapaTextMesh>(o => o.ordenEnCapa = 7, malla);
        Host.UnFrame();
        Assert.Equal(7, render.sortingOrder);
    }
}
