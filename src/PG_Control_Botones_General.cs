using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Button behaviour shared across scenes: one component whose tipoBoton picks the action, driven
/// either by OnMouseDown/OnMouseUp on a collider or by ClickBotonUI from a UI Button.
/// </summary>
public class PG_Control_Botones_General : PG_Clase_Comunicadora
{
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

	public PG_Control_Botones_General.tipoDeBoton tipoBoton;

	[Space(10f)]
	public bool cerrarMensajeActual;

	public bool cerrarEsteMensajeConScape = true;

	public bool alCerrarAbrirMensajeAnterior;

	[Space(10f)]
	public PG_Control_Botones_General.tipoAnimacionMensaje tipoAnimacion;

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

	private Vector3 reestablecerBoton;

	private Vector3 reducirBoton;

	private static AndroidJavaClass sharePluginClass;

	private void Start()
	{
		// The pressed scale shrinks x and y by 1.2 (a scale of 1 becomes about 0.83) and leaves z
		// as it is; both scales are taken once here, so a scale changed after Start is undone on
		// release.
		reducirBoton = new Vector3(base.transform.localScale.x / 1.2f, base.transform.localScale.y / 1.2f, base.transform.localScale.z);
		reestablecerBoton = new Vector3(base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
	}

	private void MetodoCompartir()
	{
		// The share message is line 55 of the translated text table, since the index is arg - 1.
		int arg = 56;
		string handline = PlayerPrefs.GetString("tituloJuego");
		// The referrer query is appended with a leading "&", so the stored app URL must already
		// carry a query string for the result to stay a valid URL.
		string text = PlayerPrefs.GetString("urlAplicacion") + "&referrer=utm_source%3DCompartir%26utm_medium%3DShare";
		string text2 = PG_Manager_Traducciones.lineasTextoMotorMultilenguaje[arg - 1] + " " + text;
		// The plugin class is created before CallShare, which reads the static field and would
		// fail if it were still unset.
		sharePluginClass = new AndroidJavaClass("com.ari.tool.UnityAndroidTool");
		PG_Control_Botones_General.CallShare(handline, string.Empty, text2);
		// The coin reward is given only on the first share; the flag stays at 1 afterwards, so
		// later shares pay nothing.
		if (PlayerPrefs.GetInt("haCompartido") == 0)
		{
			PlayerPrefs.SetInt("haCompartido", 1);
			this.pg_ContadorDeMonedas.darMonedas("monedasPorCompartir", true, 1);
		}
	}

	public static void CallShare(string handline, string subject, string text)
	{
		sharePluginClass.CallStatic("share", new object[]
		{
			handline,
			subject,
			text
		});
	}

	private void AnimarBotonDown()
	{
		base.gameObject.transform.localScale = reducirBoton;
		if (reproducirSonidoBoton)
		{
			pg_Control_Audio_Efectos.PlaySonidoBoton();
		}
	}

	private void AnimarBotonUp()
	{
		base.gameObject.transform.localScale = reestablecerBoton;
	}

	private void OnMouseDown()
	{
		// The press animation and sound are skipped while buttons are locked, but OnMouseUp still
		// runs AccionBoton, which applies its own lock check.
		if (!pg_Manager_Mensajes.bloqueoBotones)
		{
			AnimarBotonDown();
		}
	}

	private void OnMouseUp()
	{
		AnimarBotonUp();
		// Scale is restored before the action so the button is not left shrunk if the action loads
		// another scene.
		AccionBoton();
	}

	/// <summary>
	/// Entry point for UI Buttons: it plays the sound even when buttons are locked, and only the
	/// action is blocked.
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
		// forzarAunConBloqueoDeBotones lets one button work while every other button is locked.
		if (pg_Manager_Mensajes.bloqueoBotones && !forzarAunConBloqueoDeBotones)
		{
			return;
		}
		if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonCerrarMensajeNormal)
		{
			pg_Manager_Mensajes.CerrarMensajeActual(alCerrarAbrirMensajeAnterior, false, reproducirSonidoMensajes, (int)tipoAnimacion, (int)tipoAnimacion);
		}
		else if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonAbrirEscena)
		{
			pg_Manager_Mensajes.CargarEscena(recargarEscenaActual, escenaPorNombre, escenaPorNumero, nombreEscenaAbrir, numeroEscenaAbrir, mostrarPublicidad, quitarMusicaDeFondo, cerrarMensajeActual);
		}
		else
		{
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMoverCamara)
			{
				pg_Manager_Mensajes.MoverCamaraPrincipal(moverCamaraAZona, moverCamaraLibremente, zonaDestinoCamara, destinoCamaraX, destinoCamaraY, tipoAnimacionCamara);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonCargarOpcionElegida)
			{
				// Scene indices are offset by two from the chosen option, so option 0 loads build
				// index 2.
				pg_Manager_Mensajes.CargarEscena(false, false, true, string.Empty, PlayerPrefs.GetInt("opcionElegida") + 2, mostrarPublicidad, quitarMusicaDeFondo, cerrarMensajeActual);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeAdvertencias)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeAdvertencias, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeCompartir)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeCompartir, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeConfiguracion)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeConfiguracion, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeConsejos)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeConsejos, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeEncuesta)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeEncuesta, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeMasJuegos)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeMasJuegos, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajePolitica)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajePolitica, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeSalir)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeSalir, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeTiendaMonedas)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeTiendaMonedas, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeValorar)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeValorar, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMensajeDescargarApps)
			{
				pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeDescargarAppsRecompensadas, reproducirSonidoMensajes, (int)tipoAnimacion, cerrarMensajeActual, alCerrarAbrirMensajeAnterior, cerrarEsteMensajeConScape, forzarAunConBloqueoDeBotones);
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonValorar)
			{
				ValorarAplicacion();
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonMostrarPolitica)
			{
				MostrarPolitica();
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonSalirDeLaAplicacion)
			{
				Application.Quit();
			}
			if (tipoBoton == PG_Control_Botones_General.tipoDeBoton.botonCompartir)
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
