/*
 * Gets the current date from the Date header of an HTTPS response and uses it for daily and
 * day-count logic stored in PlayerPrefs. Start launches two coroutines: obtenerfecha sends an
 * asynchronous request to a host picked at random, and comprobandoFecha polls fechaActualTexto,
 * which the response callback fills. Once the header arrives, the poller stops all coroutines and
 * calls analizarFechaInternet. A failed response sets reintentar, which makes the poller rerun
 * Start once; with no date after ten one-second waits, it gives up.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

public class PG_Control_Fecha_Internet : PG_Clase_Comunicadora
{
	private string fechaActualTexto;

	public GameObject regalo;

	public bool reintentar;

	public bool reintentar2 = true;

	private IEnumerator comprobandoFecha()
	{
		int contador = 0;
		yield return null;
		while (fechaActualTexto == null)
		{
			if (reintentar && reintentar2)
			{
				reintentar2 = false;
				// Clearing reintentar2 first keeps this to a single restart; stopping coroutines
				// before Start avoids a second poller running beside the new one.
				StopAllCoroutines();
				Start();
				yield break;
			}
			print(fechaActualTexto + contador);
			contador++;
			yield return new WaitForSeconds(1f);
			if (contador == 10)
			{
				StopAllCoroutines();
				print("todas las corrutinas paradas");
				yield break;
			}
		}
		print("antes de analizar fecha.....");
		StopAllCoroutines();
		analizarFechaInternet();
		print("despues de analizar fecha....");
	}

	public bool ValidarCertificado(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
	{
		// A host-name mismatch or a missing certificate rejects at once, and no errors at all
		// accepts. Otherwise each chain status other than unknown revocation triggers a rebuild
		// with online revocation checks over the whole chain and a one-minute fetch timeout, and
		// any failed rebuild returns false.
		if ((sslPolicyErrors & (SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateNotAvailable)) != SslPolicyErrors.None)
		{
			return false;
		}
		bool result = true;
		if (sslPolicyErrors != SslPolicyErrors.None)
		{
			for (int i = 0; i < chain.ChainStatus.Length; i++)
			{
				if (chain.ChainStatus[i].Status != X509ChainStatusFlags.RevocationStatusUnknown)
				{
					chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
					chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
					chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
					chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
					if (!chain.Build((X509Certificate2)certificate))
					{
						result = false;
					}
				}
			}
		}
		return result;
	}

	private IEnumerator obtenerfecha()
	{
		yield return null;
		try
		{
			string[] servidores = new string[]
			{
				"https://wikipedia.org/",
				"https://google.com/",
				"https://microsoft.com/",
				"https://www.amazon.com/",
				"https://www.apple.com/",
				"https://facebook.com/",
				"https://youtube.com/",
				"https://www.baidu.com/",
				"https://yahoo.com/",
				"https://twitter.com/"
			};
			System.Random random = new System.Random();
			int numeroServidor = random.Next(0, servidores.Length);
			print("Servidor Probado:" + servidores[numeroServidor]);
			HttpWebRequest peticion = (HttpWebRequest)WebRequest.Create(servidores[numeroServidor]);
			peticion.Timeout = 5000;
			print("Antes de time out");
			// The ServicePointManager callback is process-wide, so it also applies to other
			// HttpWebRequest connections.
			ServicePointManager.ServerCertificateValidationCallback = ValidarCertificado;
			// Returns at once; metodoRespuesta runs later as a callback and gets the request back
			// through the async state.
			peticion.BeginGetResponse(metodoRespuesta, peticion);
			print("despues de time out");
		}
		catch (Exception ex)
		{
			print("errorrrrrrrrrrrrrrrrrrrrrrrrr " + ex);
		}
	}

	private void metodoRespuesta(IAsyncResult asynchronousResult)
	{
		try
		{
			print("Entrando en el metodo");
			WebResponse respuesta = (asynchronousResult.AsyncState as HttpWebRequest).EndGetResponse(asynchronousResult);
			// Writing this field is the signal comprobandoFecha waits for.
			fechaActualTexto = respuesta.Headers["date"];
			print("metodooooooooooo" + respuesta.Headers["date"]);
		}
		catch (Exception ex)
		{
			print("error en el metodo " + ex);
			if (!reintentar)
			{
				// Raising this flag is what lets the poller restart the request.
				reintentar = true;
			}
		}
	}

	private void analizarFechaInternet()
	{
		// The header is read in the invariant culture as UTC, then stored again as a short date
		// string in the current culture. That string is what the session comparisons and the later
		// Convert.ToDateTime calls use.
		DateTime fechaInternet = DateTime.ParseExact(fechaActualTexto, "ddd, dd MMM yyyy HH:mm:ss 'GMT'", CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AssumeUniversal);
		fechaActualTexto = fechaInternet.ToShortDateString();
		// The first-session date is recorded only when the stored value is the text "null".
		if (PlayerPrefs.GetString("fechaPrimeraSesion") == "null")
		{
			PlayerPrefs.SetString("fechaPrimeraSesion", fechaActualTexto);
		}
		// A different date string means a new day, so the daily gift shows at most once per date
		// as seen here.
		if (PlayerPrefs.GetString("fechaUltimaSesion") != fechaActualTexto)
		{
			PlayerPrefs.SetString("fechaUltimaSesion", fechaActualTexto);
			if (PlayerPrefs.GetString("activarRegaloDiario") == "1")
			{
				pg_Manager_Mensajes.MostrarRegalo();
			}
		}
		// Options 1 to 9 are checked; one still locked ("0") with requirement type "6" unlocks a
		// stored number of days after the first session.
		for (int i = 1; i < 10; i++)
		{
			if (PlayerPrefs.GetString("opcionDesbloqueada_" + i) == "0" && PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + i) == "6")
			{
				DateTime fechaPrimeraSesion = Convert.ToDateTime(PlayerPrefs.GetString("fechaPrimeraSesion"));
				DateTime fechaDesbloqueo = fechaPrimeraSesion.AddDays(double.Parse(PlayerPrefs.GetString("file_NumeroDiasOpcion_" + i)));
				DateTime fechaActual = Convert.ToDateTime(fechaActualTexto);
				// With a 3-day delay, one day after the first session this gives 2 days left; on
				// the third day it reaches 0 and the option unlocks.
				int diasQueFaltan = (fechaDesbloqueo - fechaActual).Days;
				PlayerPrefs.SetInt("diasQueFaltanOpcion_" + i, diasQueFaltan);
				if (diasQueFaltan <= 0)
				{
					PlayerPrefs.SetString("opcionDesbloqueada_" + i, "1");
				}
			}
		}
	}

	private void Start()
	{
		StartCoroutine(obtenerfecha());
		StartCoroutine(comprobandoFecha());
	}
}
