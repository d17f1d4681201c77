/*
 * Recolors and refonts one UI or sprite object from the shared theme in pg_Reskinator_General. At
 * Start, unless it is turned off locally or globally, it caches whichever Image, SpriteRenderer,
 * Text, TextMesh and Outline components the object carries. AplicarReskinator then resolves a fill
 * color, an outline color and a font from the inspector choices and writes them to each component
 * it found. The theme is read only in Start, so later changes to pg_Reskinator_General do not
 * reach objects that have already started.
 */
using UnityEngine;
using UnityEngine.UI;

public class PG_Reskinator_Objeto : PG_Clase_Comunicadora {
    /// <summary>
    /// Per-object opt-out, checked before the global switch.
    /// </summary>
    public bool noUsarReskinator = false;
    /// <summary>
    /// Inspector choice of theme color. ColorParaAplicar maps each member to one field of
    /// pg_Reskinator_General.
    /// </summary>
    public enumTipoColorParaUsar tipoColorParaUsar;
    /// <summary>
    /// Unity saves the selected member by its integer position, so inserting or reordering members
    /// changes which color existing objects already pick.
    /// </summary>
    public enum enumTipoColorParaUsar {
        colorIconos,
        colorBarraMenu,

        //TEXTO
        colorTexto,
        colorTextoTitulo,
        colorTextoSubtitulo,

        //BOTONES PRINCIPALES
        colorBotonesPrincipales,
        colorTextoBotonesPrincipales,

        //BOTON
        colorFondoBotones,
        colorTextoBotones,

        //BOTON CON ICONO
        colorFondoBotonConIcono,
        colorTextoBotonConIcono,
        colorIconoDentroDeBoton,

        //BOTON CON OPCIONES
        colorFondoBotonOpciones,
        colorMarcoBotonOpciones,
        colorIconoBotonOpciones,
        colorTextoPrecioOpciones,
        colorCandadosOpciones,
        colorMoneda,

        //MENSAJES
        colorFondoMensajes,
        colorTextoMensajes,
        colorTextoTituloMensajes,
        colorTextoSubtituloMensajes,
        colorFondoBotonMensaje,
        colorTextoBotonMensaje,
        colorBotonCerrarMensaje,
        colorMarcoMiniIconosMensaje,
        colorIconoLoadingMensaje,

        //EL RESTO
        colorFondo,
        colorFondoAnimado,
        colorFondoAnimado2,
        colorFondoAnimado3,
        colorIconosDesbloqueado,
        colorIconosBloqueado
    }

    /// <summary>
    /// Font choice. With noUsarFuente the component keeps the font it was authored with.
    /// </summary>
    public enumTipoFuente tipoFuenteParaUsar;
    public enum enumTipoFuente {
        noUsarFuente,
        fuentePrincipal,
        fuenteSecundaria
    }

    /// <summary>
    /// Fill color written to Image, SpriteRenderer, Text and TextMesh alike.
    /// </summary>
    private Color colorElegido;
    /// <summary>
    /// Outline color. Only the text-type members set it; for the others it stays default(Color),
    /// fully transparent black, and that value is still written to any Outline present.
    /// </summary>
    private Color colorBordeElegido;
    /// <summary>
    /// Font resolved by FuenteParaAplicar.
    /// </summary>
    private Font fuenteElegida;
    /// <summary>
    /// Cached components. Each is null when the object lacks it, and AplicarReskinator skips the
    /// nulls.
    /// </summary>
    private Image varImagen;
    private SpriteRenderer varSprite;
    private Text varTexto;
    private Font varFuente;
    private TextMesh varTextMesh;
    private Outline varOutLine;

	void Start () {

        // Local opt-out: nothing is cached and the object keeps its authored look.
        if (noUsarReskinator==true) {
            return;
        }


        // Global switch: when the shared theme is off, every object returns here unchanged.
        if (pg_Reskinator_General.usarReskinator == false) {
            return;
        }

        // An object may carry several of these at once, and every one found receives the same
        // color.
        varImagen = GetComponent<Image>();

        varSprite = GetComponent<SpriteRenderer>();

        varTexto = GetComponent<Text>();


        varTextMesh = GetComponent<TextMesh>();

        varOutLine = GetComponent<Outline>();

        // Runs once. Colors and fonts are not reapplied afterwards.
        AplicarReskinator();
	}

    /// <summary>
    /// Resolves the color and font first, because the writes below read colorElegido,
    /// colorBordeElegido and fuenteElegida.
    /// </summary>
    void AplicarReskinator() {
        ColorParaAplicar();
        FuenteParaAplicar();


        if (varImagen != null) {
            varImagen.color = colorElegido;
        }

        if (varSprite != null) {
            varSprite.color = colorElegido;
        }

        if (varTexto != null) {
            varTexto.color = colorElegido;
        }

        if (varTextMesh != null) {
            varTextMesh.color = colorElegido;
        }

        // The outline takes the border color, not the fill color, so text can have a contrasting
        // edge.
        if (varOutLine != null) {
            varOutLine.effectColor = colorBordeElegido;
        }

        // Colors are already applied at this point; this early return only skips the font step.
        if (tipoFuenteParaUsar == enumTipoFuente.noUsarFuente) {
            return;
        }


        // Only Text and TextMesh take a font. Image and SpriteRenderer are left as they are.
        if (varTexto != null) {
            varTexto.font = fuenteElegida;
        }

        if (varTextMesh != null) {
            varTextMesh.font = fuenteElegida;
        }
    }

    /// <summary>
    /// Maps tipoFuenteParaUsar to one of the two theme fonts.
    /// </summary>
    void FuenteParaAplicar() {
        if (tipoFuenteParaUsar == enumTipoFuente.fuentePrincipal) {
            fuenteElegida = pg_Reskinator_General.fuenteGeneral;
            return;
        }

        if (tipoFuenteParaUsar == enumTipoFuente.fuenteSecundaria) {
            fuenteElegida = pg_Reskinator_General.fuenteSecundaria;
            return;
        }
        // Any other value, including noUsarFuente, falls back to the main font.
        fuenteElegida = pg_Reskinator_General.fuenteGeneral;
    }

    /// <summary>
    /// A chain of early-return checks, one for each enum member. The first match sets colorElegido
    /// and, for text members, colorBordeElegido as well. For example, colorTextoTitulo sets both
    /// colorTextoTitulo and colorBordeTextoTitulo.
    /// </summary>
    void ColorParaAplicar() {
        if (tipoColorParaUsar == enumTipoColorParaUsar.colorIconos) {
            colorElegido = pg_Reskinator_General.colorIconos;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorBarraMenu) {
            colorElegido = pg_Reskinator_General.colorBarraMenu;
            return;
        }

        // Text members also set the border color, so an Outline on the same text matches the
        // theme.
        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTexto) {
            colorElegido = pg_Reskinator_General.colorTexto;
            colorBordeElegido = pg_Reskinator_General.colorBordeTexto;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoTitulo) {
            colorElegido = pg_Reskinator_General.colorTextoTitulo;
            colorBordeElegido = pg_Reskinator_General.colorBordeTextoTitulo;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoSubtitulo) {
            colorElegido = pg_Reskinator_General.colorTextoSubtitulo;
            colorBordeElegido = pg_Reskinator_General.colorBordeTextoSubtitulo;
            return;
        }

        // Fill-only member: colorBordeElegido is left at its default, transparent black.
        if (tipoColorParaUsar == enumTipoColorParaUsar.colorBotonesPrincipales) {
            colorElegido = pg_Reskinator_General.colorBotonesPrincipales;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoBotonesPrincipales) {
            colorElegido = pg_Reskinator_General.colorTextoBotonesPrincipales;
            colorBordeElegido = pg_Reskinator_General.colorBordeTextoBotonesPrincipales;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondoBotones) {
            colorElegido = pg_Reskinator_General.colorFondoBotones;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoBotones) {
            colorElegido = pg_Reskinator_General.colorTextoBotones;
            colorBordeElegido = pg_Reskinator_General.colorBordeTextoBotones;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondoBotonConIcono) {
            colorElegido = pg_Reskinator_General.colorFondoBotonConIcono;
            return;
        }

        // Unlike colorTextoBotones, this text member sets no border color, so any Outline becomes
        // transparent.
        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoBotonConIcono) {
            colorElegido = pg_Reskinator_General.colorTextoBotonConIcono;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorIconoDentroDeBoton) {
            colorElegido = pg_Reskinator_General.colorIconoDentroDeBoton;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondoBotonOpciones) {
            colorElegido = pg_Reskinator_General.colorFondoBotonOpciones;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorMarcoBotonOpciones) {
            colorElegido = pg_Reskinator_General.colorMarcoBotonOpciones;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorIconoBotonOpciones) {
            colorElegido = pg_Reskinator_General.colorIconoBotonOpciones;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoPrecioOpciones) {
            colorElegido = pg_Reskinator_General.colorTextoPrecioOpciones;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorCandadosOpciones) {
            colorElegido = pg_Reskinator_General.colorCandadosOpciones;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorMoneda) {
            colorElegido = pg_Reskinator_General.colorMoneda;
            return;
        }

        // From here on, the message-window members pair each text color with its own border, while
        // backgrounds and buttons set only the fill.
        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondoMensajes) {
            colorElegido = pg_Reskinator_General.colorFondoMensajes;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoMensajes) {
            colorElegido = pg_Reskinator_General.colorTextoMensajes;
            colorBordeElegido = pg_Reskinator_General.colorBordeTextoMensajes;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoTituloMensajes) {
            colorElegido = pg_Reskinator_General.colorTextoTituloMensajes;
            colorBordeElegido = pg_Reskinator_General.colorBordeTituloMensajes;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoSubtituloMensajes) {
            colorElegido = pg_Reskinator_General.colorTextoSubtituloMensajes;
            colorBordeElegido = pg_Reskinator_General.colorBordeSubtituloMensajes;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondoBotonMensaje) {
            colorElegido = pg_Reskinator_General.colorFondoBotonMensaje;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorTextoBotonMensaje) {
            colorElegido = pg_Reskinator_General.colorTextoBotonMensaje;
            colorBordeElegido = pg_Reskinator_General.colorBordeTextoBotonMensaje;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorBotonCerrarMensaje) {
            colorElegido = pg_Reskinator_General.colorBotonCerrarMensaje;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorMarcoMiniIconosMensaje) {
            colorElegido = pg_Reskinator_General.colorMarcoMiniIconosMensaje;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorIconoLoadingMensaje) {
            colorElegido = pg_Reskinator_General.colorIconoLoadingMensaje;
            return;
        }

        // Background and icon-state members set only the fill color.
        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondo) {
            colorElegido = pg_Reskinator_General.colorFondo;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondoAnimado) {
            colorElegido = pg_Reskinator_General.colorFondoAnimado;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondoAnimado2) {
            colorElegido = pg_Reskinator_General.colorFondoAnimado2;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorFondoAnimado3) {
            colorElegido = pg_Reskinator_General.colorFondoAnimado3;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorIconosDesbloqueado) {
            colorElegido = pg_Reskinator_General.colorIconosDesbloqueado;
            return;
        }

        if (tipoColorParaUsar == enumTipoColorParaUsar.colorIconosBloqueado) {
            colorElegido = pg_Reskinator_General.colorIconosBloqueado;
            return;
        }

        // Reached only by a value outside the listed members; such an object is painted white.
        colorElegido = Color.white;
    }
}
