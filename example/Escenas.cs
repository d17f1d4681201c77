using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes Unity would load, built from the scripts of src/: 0 the preload and 1 "PGMenu".
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Index 0 is the scene the host starts with. The name "PGMenu" must match what scripts pass to
    /// SceneManager.LoadScene, which finds the index by this name.
    /// </summary>
    public static void Registrar(string urlFichero1, string urlFichero2, string carpetaDatos)
    {
        // The lambda waits until the scene loads, so every load of index 0 builds fresh objects
        // from the same three arguments.
        Host.RegistrarEscena(0, "Preload", () => Preload(urlFichero1, urlFichero2, carpetaDatos));
        Host.RegistrarEscena(1, "PGMenu", Menu);
    }

    /// <summary>
    /// The parent is set before SetActive, so activeInHierarchy already reflects an inactive
    /// parent. Inside Host.Construir, behaviours on an object that is inactive in the hierarchy get
    /// no Awake until it becomes active.
    /// </summary>
    static GameObject Objeto(string nombre, GameObject padre = null, bool activo = true)
    {
        GameObject go = new GameObject(nombre);
        if (padre != null) go.transform.parent = padre.transform;
        go.SetActive(activo);
        return go;
    }

    static T Componente<T>(string nombre, GameObject padre = null, bool activo = true) where T : Component
    {
        return Objeto(nombre, padre, activo).AddComponent<T>();
    }

    static void Preload(string urlFichero1, string urlFichero2, string carpetaDatos)
    {
        Componente<Camera>("Main Camera").transform.position = new Vector3(0f, 0f, -10f);
        Componente<GoogleAnalyticsV4>("GAv4");

        GameObject controlador = Objeto("ControladorInicial");
        PG_Manager_Preload preload = controlador.AddComponent<PG_Manager_Preload>();
        preload.urlFichero1 = urlFichero1;
        preload.urlFichero2 = urlFichero2;
        preload.urlAplicacion = "https://play.google.com/store/apps/details?id=com.ejemplo.plantilla";
        preload.urlPoliticaPrivacidad = "https://ejemplo.com/politica.html";
        preload.tituloAplicacion = "Plantilla_Ejemplo";
        preload.file_MonedasRequeridasOpcion_2 = "500";
        preload.file_TipoRequerimientoOpcion_3 = "2";
        preload.file_AppRequeridaOpcion_3 = "1";
        preload.file_TipoRequerimientoOpcion_4 = "4";
        preload.file_NivelRequeridoOpcion_4 = "3";
        preload.file_TipoRequerimientoOpcion_5 = "5";
        preload.file_NivelRequeridoOpcion_5 = "1";
        preload.file_MonedasRequeridasOpcion_5 = "2000";
        preload.file_TipoRequerimientoOpcion_6 = "6";
        preload.file_NumeroDiasOpcion_6 = "2";
        // File.ReadAllText throws if English.txt is missing from carpetaDatos. Host.Construir lets
        // that exception escape, so no behaviour of the preload scene gets Awake.
        controlador.AddComponent<PG_Manager_Traducciones>().English = new TextAsset(File.ReadAllText(Path.Combine(carpetaDatos, "English.txt")));

        PG_Control_Audio_Efectos audio = Componente<PG_Control_Audio_Efectos>("ControlAudio");
        // These are empty clips that carry only a name.
        audio.sonidoClickBoton = new AudioClip { name = "click" };
        audio.sonidoAbrirMensaje = new AudioClip { name = "abrir" };
        audio.sonidoCerrarMensaje = new AudioClip { name = "cerrar" };
        audio.sonidoMoneda = new AudioClip { name = "moneda" };
        audio.musicaFondo = new AudioClip { name = "musica" };

        PG_Reskinator_General tema = Componente<PG_Reskinator_General>("Reskinator");
        tema.usarReskinator = true;
        tema.colorTexto = new Color(0.1f, 0.1f, 0.4f);
        tema.colorFondoBotones = new Color(1f, 0.8f, 0f);

        Mensajes();
    }

    /// <summary>The messages manager and its message objects, which outlive every scene.</summary>
    static void Mensajes()
    {
        GameObject raiz = Objeto("ManagerMensajes");
        PG_Manager_Mensajes m = raiz.AddComponent<PG_Manager_Mensajes>();
        m.pantalla_2_x = 20f;
        m.pantalla_3_x = 40f;
        m.pantalla_4_x = 60f;
        m.pantalla_5_x = 40f;
        m.pantalla_5_y = 20f;
        m.pantalla_6_x = 40f;
        m.pantalla_6_y = -20f;

        // The close button sits under ContenedorFondos with type botonCerrarMensajeNormal. This is
        // why Menu skips that type when it makes one button per type.
        m.ContenedorFondos = Objeto("ContenedorFondos", raiz);
        m.FondoMensajeNormal = Objeto("FondoMensajeNormal", m.ContenedorFondos, false);
        m.CerrarMensajeNormal = Objeto("CerrarMensajeNormal", m.ContenedorFondos, false);
        m.CerrarMensajeNormal.AddComponent<PG_Control_Botones_General>().tipoBoton = PG_Control_Botones_General.tipoDeBoton.botonCerrarMensajeNormal;

        // Every public GameObject field whose name starts with "Mensaje" gets an inactive child of
        // the same name, so a new message field needs no line here. This loop must run before the
        // lines below, which hang children on those fields. A field still null there would make
        // those children root objects.
        foreach (var campo in typeof(PG_Manager_Mensajes).GetFields())
        {
            if (campo.FieldType == typeof(GameObject) && campo.Name.StartsWith("Mensaje")) campo.SetValue(m, Objeto(campo.Name, raiz, false));
        }
        // Text goes on the same object as the component. The message above it is inactive, so
        // neither wakes until the message is shown.
        Texto<EscribirNivelRequeridoMensaje>("MonedasRequeridas", m.MensajeOpcion_1).monedasRequeridas = true;
        CandadosDentroMensaje candados = Componente<CandadosDentroMensaje>("CandadoMonedas", m.MensajeOpcion_1);
        candados.CandadoMonedas = true;
        candados.CandadoV = Objeto("CandadoV", candados.gameObject, false);
        candados.CandadoX = Objeto("CandadoX", candados.gameObject, false);
        Texto<EscribirNivelRequeridoMensaje>("NivelRequerido", m.MensajeOpcion_4).nivelRequerido = true;
        Texto<EscribirNivelRequeridoMensaje>("DiasRequeridos", m.MensajeOpcion_6).diasRequeridos = true;
        Componente<MostrarVideoRecompensaVerySimple>("BotonVideo", m.MensajeTiendaMonedas);
        GameObject icono = Objeto("MiniIcono1", m.MensajeMasJuegos);
        icono.AddComponent<Image>();
        icono.AddComponent<botonUIMiniIcono>().masJuegosGratis = true;
        CandadosDentroMensaje oferta = Componente<CandadosDentroMensaje>("OfertaApp1", m.MensajeDescargarAppsRecompensadas);
        oferta.soloParaOffertWorks = true;
        oferta.numeroMiniIcono = 1;
        oferta.CandadoV = Objeto("Instalada", oferta.gameObject, false);
        oferta.IconoDescargar = Objeto("IconoDescargar", oferta.gameObject, false);

        m.FondoNegro = Objeto("FondoNegro", raiz, false);
        m.LoadingIcono = Objeto("LoadingIcono", raiz, false);
        m.LoadingTexto = Objeto("LoadingTexto", raiz, false);
        m.LoadingProgresoTexto = Componente<TextMesh>("LoadingProgresoTexto", raiz, false);

        m.CofreRegalo = Objeto("CofreRegalo", raiz, false);
        m.CofreRegalo.AddComponent<Animator>();
        PG_RegaloDiario cofre = m.CofreRegalo.AddComponent<PG_RegaloDiario>();
        cofre.cofreRegaloDiario = true;
        cofre.cofreCerrado = Objeto("CofreCerrado", m.CofreRegalo);
        cofre.cofreAbierto = Objeto("CofreAbierto", m.CofreRegalo, false);
        cofre.cofreFrontal = Objeto("CofreFrontal", m.CofreRegalo, false);
        cofre.monedasAnimacion = Objeto("MonedasAnimacion", m.CofreRegalo, false);
        m.CofreRegaloOpciones = Objeto("CofreRegaloOpciones", raiz, false);
    }

    static T Texto<T>(string nombre, GameObject padre) where T : Component
    {
        GameObject go = Objeto(nombre, padre);
        go.AddComponent<Text>();
        return go.AddComponent<T>();
    }

    static void Menu()
    {
        Camera camara = Componente<Camera>("Main Camera");
        camara.transform.position = new Vector3(0f, 0f, -10f);
        camara.backgroundColor = new Color(0.2f, 0f, 0f);
        Componente<PG_ManagerEscena>("ManagerEscena");
        Componente<ControladorMenuPrincipal>("ControladorMenuPrincipal");
        Componente<PG_PlayMusicaFondoMenuPrincipal>("MusicaFondo");
        Componente<PG_Control_Fecha_Internet>("ControlFecha");
        // A null parent makes Titulo a root object.
        Texto<PG_Traductor_Control>("Titulo", null).lineaDeTextoNumero = 1;

        GameObject contador = Objeto("ContadorMonedas");
        contador.AddComponent<Text>();
        PG_ContadorDeMonedas monedas = contador.AddComponent<PG_ContadorDeMonedas>();
        // Options are numbered 1 to 6 while the array is 0-based: Opcion_3 is opciones[2].
        GameObject[] opciones = new GameObject[6];
        for (int i = 1; i <= 6; i++)
        {
            PG_Boton_Elegir_Opcion opcion = Componente<PG_Boton_Elegir_Opcion>("Opcion_" + i);
            opciones[i - 1] = opcion.gameObject;
            opcion.varOpcionElegida = i;
            // Only Opcion_2 gets irArriba, and only Opcion_3 gets irAbajo.
            opcion.irArriba = i == 2;
            opcion.irAbajo = i == 3;
            opcion.candadoTipo_1 = Objeto("CandadoTipo_1", opcion.gameObject);
            opcion.candadoTipo_2 = Objeto("CandadoTipo_2", opcion.gameObject);
            opcion.candadoTipo_3 = Objeto("CandadoTipo_3", opcion.gameObject);
            opcion.candadoTipo_4 = Objeto("CandadoTipo_4", opcion.gameObject);
            opcion.candadoTipo_5 = Objeto("CandadoTipo_5", opcion.gameObject);
            opcion.candadoTipo_6 = Objeto("CandadoTipo_6", opcion.gameObject);
            opcion.candadoAbierto = Objeto("CandadoAbierto", opcion.gameObject);
            opcion.precioMonedas = Objeto("PrecioMonedas", opcion.gameObject);
            opcion.precioMonedas.AddComponent<MeshRenderer>();
            opcion.textoPrecio = opcion.precioMonedas.AddComponent<TextMesh>();
        }
        // candado1 to candado6 receive the option objects themselves, not their CandadoTipo
        // children.
        monedas.candado1 = opciones[0];
        monedas.candado2 = opciones[1];
        monedas.candado3 = opciones[2];
        monedas.candado4 = opciones[3];
        monedas.candado5 = opciones[4];
        monedas.candado6 = opciones[5];

        // One button is made per value of tipoDeBoton, named after the value so that "click NAME"
        // in Program finds it through GameObject.Find. Two types are skipped: the close button
        // already exists under the messages manager, and botonCargarOpcionElegida gets no object
        // here.
        foreach (PG_Control_Botones_General.tipoDeBoton tipo in Enum.GetValues<PG_Control_Botones_General.tipoDeBoton>())
        {
            if (tipo == PG_Control_Botones_General.tipoDeBoton.botonCerrarMensajeNormal || tipo == PG_Control_Botones_General.tipoDeBoton.botonCargarOpcionElegida) continue;
            PG_Control_Botones_General boton = Componente<PG_Control_Botones_General>(tipo.ToString());
            boton.tipoBoton = tipo;
            // Every button shares the same target: camera zone 2 and the scene "PGMenu", loaded by
            // name.
            boton.moverCamaraAZona = true;
            boton.zonaDestinoCamara = 2;
            boton.escenaPorNombre = true;
            boton.nombreEscenaAbrir = "PGMenu";
            boton.mostrarPublicidad = true;
            boton.gameObject.AddComponent<PG_Reskinator_Objeto>().tipoColorParaUsar = PG_Reskinator_Objeto.enumTipoColorParaUsar.colorFondoBotones;
            boton.gameObject.AddComponent<SpriteRenderer>();
        }
        BotonAudio("BotonMusica", "Musica").tipoMusica = true;
        BotonAudio("BotonAudio", "Audio").tipoAudio = true;
    }

    /// <summary>
    /// This uses new GameObject directly, which gives the same as Objeto(nombre): an active root
    /// object.
    /// </summary>
    static PG_ConfiguradorBotonesAudio BotonAudio(string nombre, string icono)
    {
        GameObject go = new GameObject(nombre);
        PG_ConfiguradorBotonesAudio boton = go.AddComponent<PG_ConfiguradorBotonesAudio>();
        boton.botonActivado = Objeto(icono + "Activado", go);
        boton.botonDesactivado = Objeto(icono + "Desactivado", go);
        return boton;
    }
}
