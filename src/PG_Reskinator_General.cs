/*
 * Holds Inspector-set colors and fonts for menus, buttons, messages and backgrounds. Awake keeps
 * the object alive across scene loads, and the class only stores these values without applying
 * them.
 */
using UnityEngine;

public class PG_Reskinator_General : PG_Clase_Comunicadora
{


    public bool usarReskinator;

    [Space]
    public Color colorIconos;
    public Color colorBarraMenu;

    public Color colorTexto;
    public Color colorTextoTitulo;
	public Color colorTextoSubtitulo;

	public Color colorBordeTexto;
	public Color colorBordeTextoTitulo;
	public Color colorBordeTextoSubtitulo;

	[Space]
	public Color colorBotonesPrincipales;
    public Color colorTextoBotonesPrincipales;
    public Color colorBordeTextoBotonesPrincipales;

    [Space]
    public Color colorFondoBotones;
    public Color colorTextoBotones;
    public Color colorBordeTextoBotones;

	[Space]
    public Color colorFondoBotonConIcono;
    public Color colorTextoBotonConIcono;
    public Color colorIconoDentroDeBoton;

	[Space]
	public Color colorFondoBotonOpciones;
   	public Color colorMarcoBotonOpciones;
   	public Color colorIconoBotonOpciones;
	public Color colorTextoPrecioOpciones;
	public Color colorCandadosOpciones;

	[Space]
    public Color colorMoneda;

	[Space]
	public Color colorFondoMensajes;
	public Color colorTextoMensajes;
	public Color colorTextoTituloMensajes;
    public Color colorTextoSubtituloMensajes;

    public Color colorBordeTextoMensajes;
    public Color colorBordeTituloMensajes;
    public Color colorBordeSubtituloMensajes;

	public Color colorFondoBotonMensaje;
	public Color colorTextoBotonMensaje;
	public Color colorBordeTextoBotonMensaje;
	public Color colorBotonCerrarMensaje;
	public Color colorMarcoMiniIconosMensaje;

	public Color colorIconoLoadingMensaje;

	[Space]
    public Color colorFondo;        //FONDO GENERAL
    /// <summary>
    /// The three sweep colors are separate fields, so each can be set independently of colorFondo.
    /// </summary>
    public Color colorFondoAnimado;     //COLOR FONDO DEL BARRIDO 1
    public Color colorFondoAnimado2;    //COLOR FONDO DEL BARRIDO 2
    public Color colorFondoAnimado3;    //COLOR FONDO DEL BARRIDO 3

    /// <summary>
    /// Two colors for the same icons, one for the unlocked state and one for the locked state.
    /// </summary>
    public Color colorIconosDesbloqueado;
    public Color colorIconosBloqueado;

    [Space]
    public Font fuenteGeneral;
    public Font fuenteSecundaria;

	void Awake()
	{
		// Passing the component keeps its whole GameObject. Unity applies this only to root
		// objects, so parenting this object under another one stops it surviving scene loads.
		DontDestroyOnLoad(this);
	}

	// Start is called before the first frame update
	void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
