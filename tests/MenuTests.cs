using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pop-up messages, screens, options, coins, cross-promotion.</summary>
public class MenuTests : Prueba
{
    static Vector3 Escala(GameObject go) { return go.transform.localScale; }

    [Fact]
    public void MensajeSeAbreConSuBotonYSeCierraConElDeCerrar()
    {
        IniciarApp();
        PG_Manager_Mensajes m = Mensajes;
        Clic("botonMensajeConsejos");
        Assert.True(m.MensajeConsejos.activeSelf);
        Assert.True(m.bloqueoBotones);
        // While open, the shared background and close button are reparented under the shown
        // message; closing moves the close button back under ContenedorFondos.
        Assert.Same(m.MensajeConsejos.transform, m.FondoMensajeNormal.transform.parent);
        Assert.Same(m.MensajeConsejos.transform, m.CerrarMensajeNormal.transform.parent);
        // A message button does nothing while another message is showing.
        Clic("botonMensajeValorar");
        Assert.False(m.MensajeValorar.activeSelf);

        Host.Esperar(0.5f);
        Assert.Equal("(0.9, 0.9, 1)", Escala(m.MensajeConsejos).ToString());
        Assert.False(m.bloqueoBotones);

        Clic("CerrarMensajeNormal");
        Host.Esperar(0.5f);
        Assert.False(m.MensajeConsejos.activeSelf);
        Assert.False(m.hayMensajeMostrandose);
        Assert.Equal(Vector3.one.ToString(), Escala(m.MensajeConsejos).ToString());
        Assert.Same(m.ContenedorFondos.transform, m.CerrarMensajeNormal.transform.parent);
    }

    [Fact]
    public void CadaTipoDeAnimacionAbreA09YCierraOcultando()
    {
        IniciarApp();
        PG_Manager_Mensajes m = Mensajes;
        // Moves the manager away from the origin, so the zero local position checked after each
        // animation cannot be met by a world origin alone.
        m.transform.position = new Vector3(20f, 0f, 0f);
        for (int tipo = 1; tipo <= 5; tipo++)
        {
            m.MostrarMensaje(m.MensajeConsejos, true, tipo);
            Host.UnFrame();
            // Animation type 4 is the only one that leaves buttons unlocked while opening.
            Assert.Equal(tipo != 4, m.bloqueoBotones);
            Host.Esperar(0.5f);
            Assert.Equal("(0.9, 0.9, 1)", Escala(m.MensajeConsejos).ToString());
            Assert.Equal(Vector3.zero.ToString(), m.MensajeConsejos.transform.localPosition.ToString());
            Assert.False(m.bloqueoBotones);

            m.CerrarMensaje(m.MensajeConsejos, false, true, tipo);
            Host.UnFrame();
            // On close, type 4 hides the message within one frame; the other types keep it active
            // while animating out.
            Assert.Equal(tipo == 4, !m.MensajeConsejos.activeSelf);
            Host.Esperar(0.5f);
            Assert.False(m.MensajeConsejos.activeSelf);
            Assert.False(m.bloqueoBotones);
        }
        // A second MostrarMensaje is ignored while one is showing; clearing hayMensajeMostrandose
        // and passing the extra flags opens it.
        m.MostrarMensaje(m.MensajeConsejos);
        m.MostrarMensaje(m.MensajeValorar);
        Assert.False(m.MensajeValorar.activeSelf);
        m.hayMensajeMostrandose = false;
        m.MostrarMensaje(m.MensajeValorar, true, 0, false, false, true, true);
        Assert.True(m.MensajeValorar.activeSelf);
    }

    [Fact]
    public void CerrarParaAbrirOtroYAlCerrarloReabrirElAnterior()
    {
        IniciarApp();
        PG_Manager_Mensajes m = Mensajes;
        Clic("botonMensajeConsejos");
        Host.Esperar(0.5f);
        // A button inside the open message that closes it and opens another; closing the second
        // then reopens the first.
        PG_Control_Botones_General dentro = Con<PG_Control_Botones_General>(b =>
        {
            b.tipoBoton = PG_Control_Botones_General.tipoDeBoton.botonMensajeAdvertencias;
            b.cerrarMensajeActual = true;
            b.alCerrarAbrirMensajeAnterior = true;
        }, Objeto("BotonDentro", m.MensajeConsejos));
        // One frame lets the new component start before it is clicked.
        Host.UnFrame();
        Host.Clic(dentro.gameObject);
        Host.Esperar(0.6f);
        Assert.False(m.MensajeConsejos.activeSelf);
        Assert.True(m.MensajeAdvertencias.activeSelf);

        Clic("CerrarMensajeNormal");
        Host.Esperar(0.6f);
        Assert.False(m.MensajeAdvertencias.activeSelf);
        Assert.True(m.MensajeConsejos.activeSelf);
        Assert.True(m.hayMensajeMostrandose);

        GameObject propio = Objeto("PopupPropio");
        Clic("CerrarMensajeNormal");
        Host.Esperar(0.6f);
        // With control_mensajes_general at 1 the click is ignored; the second click resets it to
        // 0.
        PlayerPrefs.SetInt("control_mensajes_general", 1);
        BotonesAbrirMensajes abrir = Con<BotonesAbrirMensajes>(b => b.MensajeTiendaMonedas = true);
        Host.Clic(abrir.gameObject);
        Assert.False(m.MensajeTiendaMonedas.activeSelf);
        abrir.cerrarMensajeActual = true;
        abrir.MensajeActual = propio;
        Host.Clic(abrir.gameObject);
        // Unity's == reports true for a destroyed object, so this checks the own popup was
        // destroyed.
        Assert.True(propio == null);
        Assert.Equal(0, PlayerPrefs.GetInt("control_mensajes_general"));
        Assert.True(m.MensajeTiendaMonedas.activeSelf);
        Assert.Equal(Vector3.one.ToString(), Escala(abrir.gameObject).ToString());
    }

    [Fact]
    public void AtrasCierraSoloElMensajeCerrableYSoloEnElMenu()
    {
        IniciarApp();
        PG_Manager_Mensajes m = Mensajes;
        m.MostrarMensaje(m.MensajeConsejos);
        Host.Esperar(0.5f);
        Host.Atras();
        Host.Esperar(0.5f);
        Assert.False(m.MensajeConsejos.activeSelf);

        // With the sixth argument false, back leaves MensajeSalir open.
        m.MostrarMensaje(m.MensajeSalir, true, 0, false, false, false);
        Host.Esperar(0.5f);
        Host.Atras();
        Host.Esperar(0.5f);
        Assert.True(m.MensajeSalir.activeSelf);
        m.CerrarMensajeActual();
        Host.Esperar(0.5f);

        // Outside the menu scene back closes no message.
        Host.RegistrarEscena(2, "Otra", () => new GameObject("Main Camera").AddComponent<Camera>());
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
        Host.UnFrame();
        m.MostrarMensaje(m.MensajeConsejos);
        Host.Esperar(0.5f);
        Host.Atras();
        Host.Esperar(0.5f);
        Assert.True(m.MensajeConsejos.activeSelf);
    }

    [Fact]
    public void BotonMoverCamaraLlegaALaPantallaYAtrasVuelveOPideSalir()
    {
        IniciarApp();
        PG_Manager_Mensajes m = Mensajes;
        Clic("botonMoverCamara");
        Host.Esperar(0.5f);
        // Mid-move the screen number stays 1 and changes to 2 only on arrival at (20, 0, -10).
        Assert.Equal(1, m.varPantallaActual);
        Assert.InRange(Camera.main.transform.position.x, 1f, 19f);
        Host.Esperar(0.6f);
        Assert.Equal(2, m.varPantallaActual);
        Assert.Equal("(20, 0, -10)", Camera.main.transform.position.ToString());
        Assert.False(m.bloqueoBotones);

        Host.Atras();
        Host.Esperar(1.1f);
        Assert.Equal(1, m.varPantallaActual);
        // Back on screen 1 opens the exit prompt instead of moving.
        Host.Atras();
        Host.Esperar(0.5f);
        Assert.True(m.MensajeSalirPulsandoBack.activeSelf);
    }

    [Fact]
    public void AtrasDesdeCadaPantallaYLosTresTiposDeMovimiento()
    {
        IniciarApp();
        PG_Manager_Mensajes m = Mensajes;
        // Each pair is a screen and the screen back returns to; movement type 3 arrives at once.
        foreach (int[] par in new[] { new[] { 3, 2 }, new[] { 4, 3 }, new[] { 5, 2 }, new[] { 6, 2 } })
        {
            m.MoverCamaraPrincipal(true, false, par[0], 0f, 0f, 3);
            Assert.Equal(par[0], m.varPantallaActual);
            Host.UnFrame();
            Host.Atras();
            Host.Esperar(1.1f);
            Assert.Equal(par[1], m.varPantallaActual);
        }
        m.MoverCamaraPrincipal(true, false, 5, 0f, 0f, 2);
        Host.Esperar(0.55f);
        // Type 2 shrinks the orthographic size below 1 mid-move and restores 5 on arrival.
        Assert.True(Camera.main.orthographicSize < 1f);
        Host.Esperar(0.55f);
        Assert.Equal(5, m.varPantallaActual);
        Assert.Equal("(40, 20, -10)", Camera.main.transform.position.ToString());
        Assert.Equal(5f, Camera.main.orthographicSize);

        m.MoverCamaraPrincipal(false, true, 0, 7f, 8f, 3);
        Host.UnFrame();
        Assert.Equal("(7, 8, -10)", Camera.main.transform.position.ToString());
        m.MoverCamaraPrincipal(true, false, 9);
        Assert.False(m.bloqueoBotones);
    }

    [Fact]
    public void OpcionBloqueadaAbreSuMensajeYLaDesbloqueadaMueveLaCamara()
    {
        IniciarApp();
        PG_Manager_Mensajes m = Mensajes;
        PG_Boton_Elegir_Opcion o4 = Buscar("Opcion_4").GetComponent<PG_Boton_Elegir_Opcion>();
        Assert.True(o4.candadoTipo_4.activeSelf);
        Assert.False(o4.candadoTipo_1.activeSelf || o4.candadoTipo_2.activeSelf || o4.candadoTipo_3.activeSelf || o4.candadoTipo_5.activeSelf || o4.candadoTipo_6.activeSelf || o4.candadoAbierto.activeSelf);

        // opcionElegida is stored before the lock message opens, even for a locked option.
        Clic("Opcion_2");
        Assert.Equal(2, PlayerPrefs.GetInt("opcionElegida"));
        Assert.True(m.MensajeOpcion_1.activeSelf);
        Assert.Equal("500", Buscar("MonedasRequeridas").GetComponent<Text>().text);
        Assert.True(Buscar("CandadoX").activeSelf);
        Host.Esperar(0.5f);
        m.CerrarMensajeActual();
        Host.Esperar(0.5f);
        Clic("Opcion_4");
        Host.Esperar(0.5f);
        Assert.True(m.MensajeOpcion_4.activeSelf);
        Assert.Equal("3", Buscar("NivelRequerido").GetComponent<Text>().text);
        m.CerrarMensajeActual();
        Host.Esperar(0.5f);

        // Unlocked options 1, 2 and 3 move the camera to screens 3, 5 and 6.
        Clic("Opcion_1");
        Host.Esperar(1.1f);
        Assert.Equal(3, m.varPantallaActual);
        PlayerPrefs.SetString("opcionDesbloqueada_2", "1");
        PlayerPrefs.SetString("opcionDesbloqueada_3", "1");
        Clic("Opcion_2");
        Host.Esperar(1.1f);
        Assert.Equal(5, m.varPantallaActual);
        Clic("Opcion_3");
        Host.Esperar(1.1f);
        Assert.Equal(6, m.varPantallaActual);
        Assert.Equal(3, PlayerPrefs.GetInt("opcionElegida"));

        // With mostrarEncuesta at "1" the survey opens instead of moving.
        PlayerPrefs.SetString("mostrarEncuesta", "1");
        Clic("Opcion_1");
        Assert.True(m.MensajeEncuesta.activeSelf);
    }

    [Fact]
    public void ReglasDeDesbloqueoPorMonedasAppYNivel()
    {
        Managers();
        PlayerPrefs.SetString("monedasPorDescarga", "0");
        // Columns are requirement type, coins, level and required app index; options 6 to 9 start
        // unlocked so only 1 to 5 are under test.
        string[][] opciones =
        {
            new[] { "1", "100", "0", "null" }, new[] { "2", "0", "0", "1" }, new[] { "3", "0", "2", "2" },
            new[] { "4", "0", "3", "null" }, new[] { "5", "100", "2", "null" }
        };
        for (int i = 1; i <= 9; i++)
        {
            string[] o = i <= 5 ? opciones[i - 1] : new[] { "1", "0", "0", "null" };
            PlayerPrefs.SetString("opcionDesbloqueada_" + i, i <= 5 ? "0" : "1");
            PlayerPrefs.SetString("file_TipoRequerimientoOpcion_" + i, o[0]);
            PlayerPrefs.SetString("file_MonedasRequeridasOpcion_" + i, o[1]);
            PlayerPrefs.SetString("file_NivelRequeridoOpcion_" + i, o[2]);
            PlayerPrefs.SetString("file_AppRequeridaOpcion_" + i, o[3]);
            PlayerPrefs.SetString("file_PNMiniIconoApp_" + i, i <= 2 ? "com.app" + i : "null");
        }
        Func<string> abiertas = () => string.Concat(Array.ConvertAll(new[] { 1, 2, 3, 4, 5 }, i => PlayerPrefs.GetString("opcionDesbloqueada_" + i)));

        CGUtilidadesGeneral.ComprobarBloqueoOpciones();
        Assert.Equal("00000", abiertas());
        PlayerPrefs.SetInt("LEVEL", 2);
        Host.PaquetesInstalados.Add("com.app2");
        CGUtilidadesGeneral.ComprobarBloqueoOpciones();
        Assert.Equal("00100", abiertas());
        PlayerPrefs.SetInt("monedasConseguidas", 80);
        CGUtilidadesGeneral.ComprobarBloqueoOpciones();
        // 100 is 80 earned coins plus LEVEL 2 times the default factor of 10, since
        // monedasPorDescarga adds 0.
        Assert.Equal(100, PlayerPrefs.GetInt("monedasTotales"));
        // At 100 coins and level 2, options 1 (100 coins) and 5 (100 coins, level 2) open; option
        // 3 opened earlier at level 2 with com.app2 installed.
        Assert.Equal("10101", abiertas());
        PlayerPrefs.SetInt("LEVEL", 3);
        Host.PaquetesInstalados.Add("com.app1");
        CGUtilidadesGeneral.ComprobarBloqueoOpciones();
        Assert.Equal("11111", abiertas());
    }

    [Fact]
    public void CandadosYTextosDentroDelMensajeDeLaOpcion()
    {
        PlayerPrefs.SetInt("opcionElegida", 4);
        PlayerPrefs.SetInt("LEVEL", 5);
        PlayerPrefs.SetInt("monedasTotales", 10);
        PlayerPrefs.SetString("file_NivelRequeridoOpcion_4", "3");
        PlayerPrefs.SetString("file_MonedasRequeridasOpcion_4", "50");
        PlayerPrefs.SetString("file_AppRequeridaOpcion_4", "2");
        PlayerPrefs.SetString("file_PNMiniIconoApp_2", "com.requerida");
        PlayerPrefs.SetInt("diasQueFaltanOpcion_4", 7);
        Host.PaquetesInstalados.Add("com.requerida");
        string[] resultado = new string[3];
        for (int k = 0; k < 3; k++)
        {
            // Nivel shows V (level 5 ≥ 3), Monedas shows X (10 < 50), Descarga shows V because the
            // required package is installed.
            GameObject v = Objeto("V", null, false), x = Objeto("X", null, false);
            Con<CandadosDentroMensaje>(c => { c.CandadoV = v; c.CandadoX = x; c.CandadoNivel = k == 0; c.CandadoMonedas = k == 1; c.CandadoDescarga = k == 2; });
            Host.UnFrame();
            resultado[k] = (v.activeSelf ? "V" : "") + (x.activeSelf ? "X" : "");
        }
        Assert.Equal(new[] { "V", "X", "V" }, resultado);

        string[] textos = new string[3];
        for (int k = 0; k < 3; k++)
        {
            GameObject go = Objeto("Texto");
            go.AddComponent<Text>();
            textos[k] = Con<EscribirNivelRequeridoMensaje>(e => { e.nivelRequerido = k == 0; e.monedasRequeridas = k == 1; e.diasRequeridos = k == 2; }, go).GetComponent<Text>().text;
        }
        Assert.Equal(new[] { "3", "50", "7" }, textos);
    }

    static AudioSource SonidoMoneda()
    {
        // Reads a private field by name through reflection, so renaming reproductorAudio_4 makes
        // this return null or throw.
        return (AudioSource)typeof(PG_Control_Audio_Efectos).GetField("reproductorAudio_4", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(UnityEngine.Object.FindObjectOfType<PG_Control_Audio_Efectos>());
    }

    [Fact]
    public void DarMonedasCuentaHastaElTotalConSonidoYPulsoYAbreLosCandados()
    {
        IniciarApp();
        PlayerPrefs.SetInt("LEVEL", 2);
        PG_ContadorDeMonedas contador = Buscar("ContadorMonedas").GetComponent<PG_ContadorDeMonedas>();
        Text texto = contador.GetComponent<Text>();
        contador.darMonedas("monedasPorVideo", true, 20);
        Assert.Equal(500, PlayerPrefs.GetInt("monedasConseguidas"));
        // 520 is 500 earned plus LEVEL 2 times the factor of 10; the counter climbs from below it.
        Assert.Equal(520, PlayerPrefs.GetInt("monedasTotales"));
        Host.UnFrame();
        Assert.True(SonidoMoneda().isPlaying);
        Assert.NotEqual(Vector3.one.ToString(), Escala(contador.gameObject).ToString());
        Assert.InRange(int.Parse(texto.text), 1, 519);
        Host.Esperar(5f);
        Assert.Equal("520", texto.text);
        Assert.Equal(Vector3.one.ToString(), Escala(contador.gameObject).ToString());
        Assert.Equal("1", PlayerPrefs.GetString("opcionDesbloqueada_2"));
        Assert.True(Buscar("Opcion_2").GetComponent<PG_Boton_Elegir_Opcion>().candadoAbierto.activeSelf);

        PlayerPrefs.SetInt("monedasConseguidas", 600);
        // Resuming refreshes the counter at once to 600 + 20 = 620.
        Host.Pausa();
        Host.Esperar(3f);
        Assert.Equal("620", texto.text);
    }

    [Fact]
    public void AyudantesDeMonedasSumanSuCantidadYRehacenElTotal()
    {
        PlayerPrefs.SetInt("LEVEL", 7);
        PlayerPrefs.SetString("monedasFactor", "10");
        PlayerPrefs.SetInt("monedasConseguidas", 25);
        CGUtilidadesGeneral.actualizarMonedasTotales();
        // Total is earned coins plus factor times LEVEL: 25 + 10 × 7 = 95.
        Assert.Equal(95, PlayerPrefs.GetInt("monedasTotales"));
        string[] claves = { "monedasPorCompartir", "monedasDisparoLaser", "monedasPorEncuesta", "monedasPorVideo", "cantidadMonedasRegaloDiario", "cantidadMonedasRegaloLaser" };
        Action[] ayudantes = { CGUtilidadesGeneral.darMonedasPorCompartir, CGUtilidadesGeneral.darMonedasDisparoLaser, CGUtilidadesGeneral.darMonedasPorEncuesta,
            CGUtilidadesGeneral.darMonedasPorVideo, CGUtilidadesGeneral.darMonedasPorRegaloDiario, CGUtilidadesGeneral.darMonedasPorRegaloLaser };
        // Amounts are 2, 4, 8, 16, 32 and 64, all distinct, so a helper reading another helper's
        // key changes the running sum and fails.
        for (int i = 0; i < claves.Length; i++) PlayerPrefs.SetString(claves[i], (2 << i).ToString());
        int esperado = 25;
        for (int i = 0; i < ayudantes.Length; i++)
        {
            ayudantes[i]();
            esperado += 2 << i;
            Assert.Equal(esperado, PlayerPrefs.GetInt("monedasConseguidas"));
        }
        CGUtilidadesGeneral.darUnaMoneda();
        CGUtilidadesGeneral.darMonedasLibremente(1000);
        // 70 is the level bonus; esperado ends at 151, and darUnaMoneda plus darMonedasLibremente
        // add 1001, giving 1222.
        Assert.Equal(70 + esperado + 1001, PlayerPrefs.GetInt("monedasTotales"));
    }

    [Fact]
    public void ContadorDelMiniJuegoYTextosDeCantidadesYNivel()
    {
        Managers();
        PlayerPrefs.SetInt("monedasTotales", 40);
        GameObject animacion = Objeto("AnimMoneda", null, false);
        GameObject marcador = Objeto("Marcador");
        marcador.AddComponent<Text>();
        AudioSource sonido = marcador.AddComponent<AudioSource>();
        Con<ContadorMonedasMiniJuegoAA>(c => c.animMoneda = animacion, marcador);
        // The mini-game counter plays its coin animation and sound first, then settles on the
        // total and hides the animation.
        Host.Frames(3);
        Assert.True(animacion.activeSelf);
        Assert.True(sonido.isPlaying);
        Host.Frames(200);
        Assert.Equal("40", marcador.GetComponent<Text>().text);
        Assert.False(animacion.activeSelf);

        PlayerPrefs.SetString("monedasPorCompartir", "200");
        PlayerPrefs.SetString("monedasDisparoLaser", "3");
        PlayerPrefs.SetString("monedasFactor", "10");
        PlayerPrefs.SetInt("LEVEL", 4);
        GameObject ambos = Objeto("Ambos");
        ambos.AddComponent<Text>();
        ambos.AddComponent<TextMesh>();
        Con<PG_Escribir_Cantidades>(e => e.tipoCantidad = PG_Escribir_Cantidades.enumTipoCantidad.monedasPorCompartir, ambos);
        GameObject malla = Objeto("Malla");
        malla.AddComponent<TextMesh>();
        Con<PG_Escribir_Cantidades>(e => e.tipoCantidad = PG_Escribir_Cantidades.enumTipoCantidad.monedasPorDisparoLaser, malla);
        GameObject factor = Objeto("Factor");
        factor.AddComponent<TextMesh>();
        Con<PG_Escribir_Cantidades>(e => e.tipoCantidad = PG_Escribir_Cantidades.enumTipoCantidad.monedasPorMiniJuego, factor);
        GameObject nivel = Objeto("Nivel");
        nivel.AddComponent<TextMesh>();
        Con<TextoNivelConseguido>(null, nivel);
        Host.UnFrame();
        Assert.Equal("200", ambos.GetComponent<Text>().text);
        // With both Text and TextMesh present only the Text is written.
        Assert.Equal("", ambos.GetComponent<TextMesh>().text);
        Assert.Equal("3", malla.GetComponent<TextMesh>().text);
        // monedasPorMiniJuego shows monedasFactor.
        Assert.Equal("10", factor.GetComponent<TextMesh>().text);
        Assert.Equal("4", nivel.GetComponent<TextMesh>().text);

        GameObject contador = Objeto("Contador");
        contador.AddComponent<Text>();
        Con<PG_ContadorDeMonedas>(null, contador);
        Host.UnFrame();
        PlayerPrefs.SetString("cantidadMonedasRegaloDiario", "1000");
        Host.Clic(Con<borrarEsteScript>().gameObject);
        Assert.Equal(1000, PlayerPrefs.GetInt("monedasConseguidas"));
    }

    [Fact]
    public void MiniIconoMuestraSuSpriteYAbreLaTiendaSoloConSprite()
    {
        PG_Manager_Preload preload = IniciarApp();
        Clic("botonMensajeMasJuegos");
        GameObject icono = Buscar("MiniIcono1");
        Assert.Same(preload.wwwSprite[0], icono.GetComponent<Image>().sprite);
        Host.Pulsar(icono, "AbrirUrl");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.ejemplo.linterna&referrer=utm_source%3DPlantilla_Ejemplo%26utm_medium%3DMiniIconos", Host.UrlsAbiertas[0]);
        Assert.Contains("LogEvent PulsadoMiniIcono/Mas_Juegos_Gratis icono_1//1", GoogleAnalyticsV4.Hits);

        PlayerPrefs.SetString("file_UrlMiniIconoImagen_2", "file://otro.png");
        GameObject sinSprite = Objeto("SinSprite");
        sinSprite.AddComponent<Image>();
        Con<botonUIMiniIcono>(b => b.numeroMiniIconoArray = 1, sinSprite);
        // With no sprite loaded after 1.5 s the click opens no link.
        Host.Esperar(1.5f);
        Host.Pulsar(sinSprite, "AbrirUrl");
        Assert.Single(Host.UrlsAbiertas);

        PlayerPrefs.SetInt("opcionElegida", 3);
        // The padded " 1 " still resolves to mini icon 1, sprite index 0.
        PlayerPrefs.SetString("file_AppRequeridaOpcion_3", " 1 ");
        GameObject mensaje = Objeto("MensajeApp");
        GameObject boton = Objeto("Icono", Objeto("Contenido", mensaje));
        boton.AddComponent<Image>();
        Con<botonUIMiniIconoMensaje>(null, boton);
        Host.UnFrame();
        Assert.Same(preload.wwwSprite[0], boton.GetComponent<Image>().sprite);
        Host.Pulsar(boton, "AbrirUrl");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.ejemplo.linterna&referrer=utm_source%3DPlantilla_Ejemplo%26utm_medium%3DMiniIconosObligados", Host.UrlsAbiertas[1]);
        Assert.Contains("LogEvent PulsadoMiniIcono/Desbloqueo por opcion/opcion_3/1", GoogleAnalyticsV4.Hits);
        // The enclosing message is destroyed 0.3 s after the click.
        Host.Esperar(0.3f);
        Assert.True(mensaje == null);
    }

    [Fact]
    public void OfertaMuestraDescargaOInstaladaYPagaUnaVezPorPaquete()
    {
        IniciarApp();
        Clic("botonMensajeDescargarApps");
        Assert.True(Buscar("IconoDescargar").activeSelf);
        Assert.Null(Buscar("Instalada"));

        Host.PaquetesInstalados.Add("com.ejemplo.linterna");
        // The install check runs on resume; the reward is paid once per package name.
        Host.Pausa();
        Host.Esperar(1f);
        Assert.True(Buscar("Instalada").activeSelf);
        Assert.Null(Buscar("IconoDescargar"));
        Assert.Equal(500, PlayerPrefs.GetInt("monedasConseguidas"));
        Assert.Contains("LogEvent MiniIconosDescargados/RecompensaMonedas/com.ejemplo.linterna/1", GoogleAnalyticsV4.Hits);

        Host.Pausa();
        Host.Esperar(1f);
        Assert.Equal(500, PlayerPrefs.GetInt("monedasConseguidas"));
        // A different package name in the same slot pays again: 500 + 500 = 1000.
        PlayerPrefs.SetString("file_PNMiniIconoApp_1", "com.ejemplo.otra");
        Host.PaquetesInstalados.Add("com.ejemplo.otra");
        Host.Pausa();
        Host.Esperar(1f);
        Assert.Equal(1000, PlayerPrefs.GetInt("monedasConseguidas"));
    }
}
