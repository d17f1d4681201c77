/*
 * Handles presses on a button, either a world object clicked with the mouse (OnMouseDown then
 * OnMouseUp) or a UI button wired to ClickBotonUI, and routes each press through AccionBoton to
 * the action picked by tipoBoton. Most actions go to the shared message manager inherited from
 * PG_Clase_Comunicadora: closing or showing a message panel, loading a scene, or moving the
 * camera. A few open URLs stored in PlayerPrefs, quit the application, or call an Android share
 * plugin. The manager's bloqueoBotones flag stops every action unless forzarAunConBloqueoDeBotones
 * is set, and the inspector fields below are the arguments handed on for the chosen action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PG_Control_Botones_General : PG_Clase_Comunicadora
{
	/// <summary>
	/// Every value has its own branch in AccionBoton. Unity serializes enum fields by their integer
	/// value, so reordering or inserting values changes what buttons already set up in scenes do.
	/// </summary>
	public enum tipoDeBoton
	{
		botonCerrarMensajeNormal,
		botonAbrirEscena,
		botonMoverCamara,
		botonValorar,
		botonMostrarPolitica,
		botonSalirDeLaAplicacion,
		botonCargarOpcionElegida,
		botonMensajeEncuesta,
		botonMensajeTiendaMonedas,
		botonMensajeValorar,
		botonMensajeCompartir,
		botonMensajeConsejos,
		botonMensajeAdvertencias,
		botonMensajeMasJuegos,
		botonMensajePolitica,
		botonMensajeConfiguracion,
		botonMensajeSalir,
		botonMensajeDescargarApps,
		botonCompartir
	}

	/// <summary>
	/// Cast to int and passed to the message manager as the animation code, so the order sets the
	/// numbers it receives: animacionPorDefecto is 0 and AnimacionAparecerPorElLado is 5.
	/// </summary>
	public enum tipoAnimacionMensaje
	{
		animacionPorDefecto,
		animacionAgrandar,
		animacionALoAlto,
		animacionALoAncho,
		SinAnimacion,
		AnimacionAparecerPorElLado
	}

	public bool reproducirSonidoBoton = true;

	public tipoDeBoton tipoBoton;

	[Space(10f)]
	public bool cerrarMensajeActual;

	public bool cerrarEsteMensajeConScape = true;

	public bool alCerrarAbrirMensajeAnterior;

	[Space(10f)]
	public tipoAnimacionMensaje tipoAnimacion;

	public bool animarBoton = true;

	public bool reproducirSonidoMensajes = true;

	[Space(10f)]
	public bool escenaPorNombre;

	public string nombreEscenaAbrir = string.Empty;

	public bool escenaPorNumero;

	public int numeroEscenaAbrir;

	public bool recargarEscenaActual;

	public bool quitarMusicaDeFondo = true;

	public bool mostrarPublicidad;

	[Space(10f)]
	public bool moverCamaraAZona;

	public bool moverCamaraLibremente;

	public int zonaDestinoCamara;

	public float destinoCamaraX;

	public float destinoCamaraY;

	public int tipoAnimacionCamara;

	[Space(10f)]
	public bool forzarAunConBloqueoDeBotones;

	/// <summary>
	/// Scale captured in Start and put back on release, so any scale change made after Start is
	/// undone by the next press.
	/// </summary>
	private Vector3 reestablecerBoton;

	private Vector3 reducirBoton;

	/// <summary>
	/// Static so that the static CallShare can reach it; it stays null until MetodoCompartir
	/// assigns it.
	/// </summary>
	private static AndroidJavaClass sharePluginClass;

	private void Start()
	{
		// The pressed scale divides x and y by 1.2 and keeps z, so a button scaled 1.2 × 1.2 × 1
		// shows as 1 × 1 × 1 while held.
		reducirBoton = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.2f, transform.localScale.z);
		reestablecerBoton = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
	}

	private void MetodoCompartir()
	{
		// The share message is line 56 of the translated text (1-based), so its index is 55.
		int lineaTextoShare = 56;
		string titleShare = PlayerPrefs.GetString("tituloJuego");
		// The shared text is the translated line, a space, then the stored app URL with a referral
		// query appended.
		string urlShare = PlayerPrefs.GetString("urlAplicacion") + "&referrer=utm_source%3DCompartir%26utm_medium%3DShare";
		string contentShare = PG_Manager_Traducciones.lineasTextoMotorMultilenguaje[lineaTextoShare - 1] + " " + urlShare;
		// Assigned on every share, right before CallShare, which relies on it being set.
		sharePluginClass = new AndroidJavaClass("com.ari.tool.UnityAndroidTool");
		CallShare(titleShare, string.Empty, contentShare);
		// GetInt returns 0 when the key is missing. Setting the flag to 1 means only the first
		// share grants the monedasPorCompartir coins.
		if (PlayerPrefs.GetInt("haCompartido") == 0)
		{
			PlayerPrefs.SetInt("haCompartido", 1);
			pg_ContadorDeMonedas.darMonedas("monedasPorCompartir", true, 1);
		}
	}

	/// <summary>
	/// Calls the plugin's static share method with a title, subject and body; sharePluginClass must
	/// already be assigned.
	/// </summary>
	public static void CallShare(string handline, string subject, string text)
	{
		sharePluginClass.CallStatic("share", handline, subject, text);
	}

	private void AnimarBotonDown()
	{
		gameObject.transform.localScale = reducirBoton;
		if (reproducirSonidoBoton)
		{
			pg_Control_Audio_Efectos.PlaySonidoBoton();
		}
	}

	private void AnimarBotonUp()
	{
		gameObject.transform.localScale = reestablecerBoton;
	}

	/// <summary>
	/// Only the shrink and sound are gated here; OnMouseUp always restores the scale and leaves the
	/// lock check to AccionBoton.
	/// </summary>
	private void OnMouseDown()
	{
		if (!pg_Manager_Mensajes.bloqueoBotones)
		{
			AnimarBotonDown();
		}
	}

	private void OnMouseUp()
	{
		AnimarBotonUp();
		AccionBoton();
	}

	/// <summary>
	/// Entry point for UI button events. Unlike the mouse path, the sound plays before the lock
	/// check, so a locked button still makes its sound.
	/// </summary>
	public void ClickBotonUI()
	{
		if (reproducirSonidoBoton)
		{
			pg_Control_Audio_Efectos.PlaySonidoBoton();
		}
		AccionBoton();
	}

	private void AccionBoton()
	{
		if (pg_Manager_Mensajes.bloqueoBotones && !forzarAunConBloqueoDeBotones)
		{
			return;
		}
		if (tipoBoton == tipoDeBoton.botonCerrarMensajeNormal)
		{
			// The same animation code fills both animation arguments.
			pg_Manager_Mensajes.CerrarMensajeActual(alCerrarAbrirMensajeAnterior, false, reproducirSonidoMensajes, (int)tipoAnimacion, (int)tipoAnimacion);
		}
		else if (tipoBoton == tipoDeBoton.botonAbrirEscena)
		{
			pg_Manager_Mensajes.CargarEscena(recargarEscenaActual, escenaPorNombre, escenaPorNumero, nombreEscenaAbrir, numeroEscenaAbrir, mostrarPublicidad, quitarMusicaDeFondo, cerrarMensajeActual);
		}
		else
		{
			// Since tipoBoton holds one value, at most one of the following branches runs.
			if (tipoBoton == tipoDeBoton.botonMoverCamara)
			{
				pg_Manager_Mensajes.MoverCamaraPrincipal(moverCamaraAZona, moverCamaraLibremente, zonaDestinoCamara, destinoCamaraX, destinoCamaraY, tipoAnimacionCamara);
			}
			if (tipoBoton == tipoDeBoton.botonCargarOpcionElegida)
			{
				// Scenes load by build index as the stored opcionElegida plus 2, so option 0 opens
				// scene 2 and option 3 opens scene 5.
				pg_Manager_Mensajes.CargarEscena(false, false, true, string.Empty, PlayerPrefs.GetInt("opcionElegida") + 2, mostrarPublicidad, quitarMusicaDeFondo, cerrarMensajeActual);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeAdvertencias)
			{
				// The message buttons all pass the same inspector flags and differ only in which
				// of the manager's panels is shown.
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeAdvertencias, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeCompartir)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeCompartir, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeConfiguracion)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeConfiguracion, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeConsejos)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeConsejos, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeEncuesta)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeEncuesta, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeMasJuegos)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeMasJuegos, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajePolitica)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajePolitica, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeSalir)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeSalir, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeTiendaMonedas)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeTiendaMonedas, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeValorar)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeValorar, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonMensajeDescargarApps)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeDescargarAppsRecompensadas, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == tipoDeBoton.botonValorar)
			{
				ValorarAplicacion();
			}
			if (tipoBoton == tipoDeBoton.botonMostrarPolitica)
			{
				MostrarPolitica();
			}
			if (tipoBoton == tipoDeBoton.botonSalirDeLaAplicacion)
			{
				Application.Quit();
			}
			if (tipoBoton == tipoDeBoton.botonCompartir)
			{
				MetodoCompartir();
			}
		}
	}

	private void AbrirURL(string urlDestino)
	{
		Application.OpenURL(urlDestino);
	}

	private void ValorarAplicacion()
	{
		// When set, the open message closes with fixed arguments rather than the inspector ones
		// before the stored app URL opens.
		if (cerrarMensajeActual)
		{
			pg_Manager_Mensajes.CerrarMensajeActual(false, false, true, 0, 0);
		}
		AbrirURL(PlayerPrefs.GetString("urlAplicacion"));
	}

	private void MostrarPolitica()
	{
		if (cerrarMensajeActual)
		{
			pg_Manager_Mensajes.CerrarMensajeActual(false, false, true, 0, 0);
		}
		AbrirURL(PlayerPrefs.GetString("politicaPrivacidad"));
	}
}
