/*
 * Writes a reward amount or the player's level once, at Start, into the Text or TextMesh on the
 * same object, choosing the PlayerPrefs key from tipoCantidad.
 */
using UnityEngine;
using UnityEngine.UI;

public class PG_Escribir_Cantidades : PG_Clase_Comunicadora
{
	public enum enumTipoCantidad
	{
		monedasPorVideo,
		monedasPorEncuesta,
		monedasPorCompartir,
		monedasPorMiniJuego,
		monedasPorDisparoLaser,
		monedasPorDescarga,
		nivelConseguido
	}

	public enumTipoCantidad tipoCantidad;

	private Text Texto;

	private TextMesh TextoMesh;

	private string textoParaEscribir;

	private void Start()
	{
		if (tipoCantidad == enumTipoCantidad.monedasPorCompartir)
		{
			textoParaEscribir = PlayerPrefs.GetString("monedasPorCompartir");
		}
		if (tipoCantidad == enumTipoCantidad.monedasPorDescarga)
		{
			textoParaEscribir = PlayerPrefs.GetString("monedasPorDescarga");
		}
		// Some keys do not match the enum names: monedasPorDisparoLaser reads monedasDisparoLaser
		// and monedasPorMiniJuego reads monedasFactor.
		if (tipoCantidad == enumTipoCantidad.monedasPorDisparoLaser)
		{
			textoParaEscribir = PlayerPrefs.GetString("monedasDisparoLaser");
		}
		if (tipoCantidad == enumTipoCantidad.monedasPorEncuesta)
		{
			textoParaEscribir = PlayerPrefs.GetString("monedasPorEncuesta");
		}
		if (tipoCantidad == enumTipoCantidad.monedasPorMiniJuego)
		{
			textoParaEscribir = PlayerPrefs.GetString("monedasFactor");
		}
		if (tipoCantidad == enumTipoCantidad.monedasPorVideo)
		{
			textoParaEscribir = PlayerPrefs.GetString("monedasPorVideo");
		}
		if (tipoCantidad == enumTipoCantidad.nivelConseguido)
		{
			// The level is read as an int and converted, while every coin amount is read as a
			// string.
			textoParaEscribir = PlayerPrefs.GetInt("LEVEL").ToString();
		}
		Texto = GetComponent<Text>();
		TextoMesh = GetComponent<TextMesh>();
		// Text is used when both components exist; with neither, nothing is written.
		if (Texto != null)
		{
			Texto.text = textoParaEscribir;
		}
		else if (TextoMesh != null)
		{
			TextoMesh.text = textoParaEscribir;
		}
	}
}
