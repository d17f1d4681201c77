using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Static helpers for analytics, coin totals kept in PlayerPrefs, install detection and remote
/// settings.
/// </summary>
public class CGUtilidadesGeneral {

	public interface ILeeFicheroRemoto {
		void lecturaTerminada (int estado, string texto, int indiceFichero);
	}
	
	public static GoogleAnalyticsV4 varGoogleAnalytics;
	static bool hayConexion;

	/// <summary>
	/// Looks up the object named GAv4 on every call. If it is absent, Find returns null and the
	/// call throws NullReferenceException.
	/// </summary>
	public static void GAEvento(string categoria, string accion, string etiqueta, int valor){


		varGoogleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
		varGoogleAnalytics.LogEvent (categoria, accion, etiqueta, valor);

	}

	public static void GAPantalla(string pantalla){

		varGoogleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
		varGoogleAnalytics.LogScreen (pantalla);

	}

	public static void GAEmpezarSesion(){

		varGoogleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
		varGoogleAnalytics.StartSession ();

	}

	/// <summary>
	/// The total is rebuilt from scratch as LEVEL * monedasFactor + monedasConseguidas. For
	/// example, level 7, factor 10 and 25 earned give 95. monedasFactor is a string pref, and
	/// int.Parse throws if it is absent.
	/// </summary>
	public static void actualizarMonedasTotales(){
		PlayerPrefs.SetInt("monedasTotales", PlayerPrefs.GetInt("LEVEL")*int.Parse(PlayerPrefs.GetString("monedasFactor")) + PlayerPrefs.GetInt("monedasConseguidas"));
	}

	/// <summary>
	/// Every grant adds to monedasConseguidas and then rebuilds the total. A value written straight
	/// into monedasTotales would be lost on the next rebuild.
	/// </summary>
	public static void darMonedasPorCompartir(){
		PlayerPrefs.SetInt ("monedasConseguidas", PlayerPrefs.GetInt ("monedasConseguidas") + int.Parse(PlayerPrefs.GetString("monedasPorCompartir")));
		actualizarMonedasTotales();
	}

	public static void darUnaMoneda(){
		PlayerPrefs.SetInt ("monedasConseguidas", PlayerPrefs.GetInt ("monedasConseguidas") + 1);
		actualizarMonedasTotales();
	}


	public static void darMonedasDisparoLaser(){
		PlayerPrefs.SetInt ("monedasConseguidas", PlayerPrefs.GetInt ("monedasConseguidas") + int.Parse(PlayerPrefs.GetString("monedasDisparoLaser")));
		actualizarMonedasTotales();
	}

	public static void darMonedasPorEncuesta(){
		PlayerPrefs.SetInt ("monedasConseguidas", PlayerPrefs.GetInt ("monedasConseguidas") + int.Parse(PlayerPrefs.GetString("monedasPorEncuesta")));
		actualizarMonedasTotales();
	}

	public static void darMonedasPorVideo(){
		PlayerPrefs.SetInt ("monedasConseguidas", PlayerPrefs.GetInt ("monedasConseguidas") + int.Parse(PlayerPrefs.GetString("monedasPorVideo")));
		actualizarMonedasTotales();
	}

	public static void darMonedasPorRegaloDiario(){
		PlayerPrefs.SetInt ("monedasConseguidas", PlayerPrefs.GetInt ("monedasConseguidas") + int.Parse(PlayerPrefs.GetString("cantidadMonedasRegaloDiario")));
		actualizarMonedasTotales();
	}

	public static void darMonedasPorRegaloLaser(){
		PlayerPrefs.SetInt ("monedasConseguidas", PlayerPrefs.GetInt ("monedasConseguidas") + int.Parse(PlayerPrefs.GetString("cantidadMonedasRegaloLaser")));
		actualizarMonedasTotales();
	}

    public static void darMonedasLibremente(int monedasADar)
    {
        PlayerPrefs.SetInt("monedasConseguidas", PlayerPrefs.GetInt("monedasConseguidas") + monedasADar);
        actualizarMonedasTotales();
    }

    public static bool pruebaprueba (){

		return true;

	}

	// DetectarAppInstalada
	public static bool DetectarAppInstalada(string NombrePaquete)
	{
		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject obj_PackageManager = obj_Activity.Call<AndroidJavaObject>("getPackageManager");
		
		Debug.Log(" ********LaunchOtherApp ");
		
		AndroidJavaObject obj_Intent = null;
		try
		{
			obj_Intent = obj_PackageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage",NombrePaquete);
			
		}
		catch(System.Exception exception)
		{
			Debug.Log("exception" + exception.Message);
		}
		
		if (obj_Intent == null) return false;
		return true;
		
		
	}
	
	/// <summary>
	/// Blocks the calling thread until the request returns. Any exception gives false.
	/// </summary>
	public static bool ComprobarConexionInternet()
	{
		try {
			System.Net.WebClient client = new System.Net.WebClient();
			client.OpenRead ("http://www.google.com");
			return true;
		} catch {
			return false;
		}
	}

    /// <summary>
    /// A coroutine that waits for the download, then calls every listener with the same index.
    /// Status 0 passes the body; status 1 passes "Timeout" or the WWW error.
    /// </summary>
    public static IEnumerator DescargarFichero (string url, int timeoutMilisecs, List<ILeeFicheroRemoto> escuchadores, int indiceFichero) {
		// Elapsed time is the whole time since the request started, read each frame.
		DateTime antesTime = DateTime.Now;
		int contTime = 0;
		
		bool huboTimeout = false;

        Debug.Log("encima wwww");

        WWW www = new WWW (url);

        Debug.Log("debajo wwww ");
        while (!www.isDone) {
			contTime = (int)(DateTime.Now - antesTime).TotalMilliseconds;
            
			Debug.Log ("Tiempo transcurrido: "+contTime);
			
			// On timeout the wait stops, and listeners get status 1 even if the request later
			// completes.
			if(contTime > timeoutMilisecs) {
				huboTimeout=true;
				break;
			}
			
			yield return null;
		}
		Debug.Log ("isDone: "+www.isDone + ", error: "+www.error);
		foreach(ILeeFicheroRemoto escuchador in escuchadores) {
			if(!huboTimeout && www.isDone && www.error==null) {
				escuchador.lecturaTerminada (0, www.text, indiceFichero);
			} else {
				escuchador.lecturaTerminada (1, huboTimeout ? "Timeout" : www.error, indiceFichero);
			}
		}
	}

	/// <summary>
	/// Expects one key$value per line. Blank lines are skipped, both sides are trimmed and the
	/// value is stored as a string pref. A non-blank line without $ throws
	/// IndexOutOfRangeException, and text after a second $ is dropped.
	/// </summary>
	public static void AnalizarConfigurador(string varTexto){
		
		string[] varTextoParseado = varTexto.Split('\n');
		
		for (int i=0; i<varTextoParseado.Length; i++)
		{
			if(varTextoParseado[i].Trim().Length == 0)
				continue;
			
			string[] varConfigurador = varTextoParseado[i].Split('$');
			
			PlayerPrefs.SetString(varConfigurador[0].Trim(), varConfigurador[1].Trim());
			
		} // for
		
	} // AnalizarConfigurador



    // comprobar instalación apps para monedas por clip
    public static void ComprobarBloqueoOpciones () {

        // Covers slots 1-9. PNMiniIconoMonedas_i keeps the last rewarded package name, so a slot
        // pays again only when its package name changes.
        for (int i = 1; i < 10; i++)
        {
            if (CGUtilidadesGeneral.DetectarAppInstalada(PlayerPrefs.GetString("file_PNMiniIconoApp_" + i.ToString()))){
                if (PlayerPrefs.GetString("file_PNMiniIconoApp_" + i.ToString()) != PlayerPrefs.GetString("PNMiniIconoMonedas_" + i.ToString()))
                {
                    PlayerPrefs.SetString("PNMiniIconoMonedas_" + i.ToString(), PlayerPrefs.GetString("file_PNMiniIconoApp_" + i.ToString()));
                    PlayerPrefs.SetInt("monedasConseguidas", PlayerPrefs.GetInt("monedasConseguidas") + int.Parse(PlayerPrefs.GetString("monedasPorDescarga")));
                    CGUtilidadesGeneral.GAEvento("MiniIconosDescargados", "RecompensaMonedas", PlayerPrefs.GetString("file_PNMiniIconoApp_" + i.ToString()),  1);
                }

            }
            
            
        }//for

        // The total is rebuilt after all rewards so the unlock pass below sees the new coins.
        actualizarMonedasTotales();

        int monedasActuales = PlayerPrefs.GetInt("monedasTotales");
        
        for (int i=1; i<10; i++){
            
            // Only options stored as "0" are checked. Unlocked ("1") and unset options are
            // skipped.
            if (PlayerPrefs.GetString("opcionDesbloqueada_" + i.ToString()) == "0")
            {
                // Requirement types are 1 coins, 2 app installed, 3 level and app, 4 level, 5
                // level and coins. An unlock is stored as "1" and nothing here reverts it.
                if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + i.ToString()) == "1")
                {
                    if (monedasActuales >= int.Parse(PlayerPrefs.GetString("file_MonedasRequeridasOpcion_" + i.ToString())))
                    {
                        PlayerPrefs.SetString("opcionDesbloqueada_" + i.ToString(), "1");
                    }
                }
                if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + i.ToString()) == "2")
                {
                    string appInstalar = PlayerPrefs.GetString("file_AppRequeridaOpcion_" + i.ToString());
                    if (DetectarAppInstalada(PlayerPrefs.GetString("file_PNMiniIconoApp_" + appInstalar)))
                    {
                        PlayerPrefs.SetString("opcionDesbloqueada_" + i.ToString(), "1");
                    }

                }
                
                if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + i.ToString()) == "3")
                {
                    string appInstalar = PlayerPrefs.GetString("file_AppRequeridaOpcion_" + i.ToString());
                    // The level and coin thresholds are string prefs read with int.Parse, which
                    // throws on an empty value.
                    if ( PlayerPrefs.GetInt("LEVEL") >= int.Parse(PlayerPrefs.GetString("file_NivelRequeridoOpcion_" + i.ToString())))
                    {
                        if(CGUtilidadesGeneral.DetectarAppInstalada(
                           PlayerPrefs.GetString("file_PNMiniIconoApp_" + appInstalar)
                           ))
                        {
                            PlayerPrefs.SetString("opcionDesbloqueada_" + i.ToString(), "1");
                        }
                    }

                } 


                if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + i.ToString()) == "4")
                {
                    if (PlayerPrefs.GetInt("LEVEL") >= int.Parse(PlayerPrefs.GetString("file_NivelRequeridoOpcion_" + i.ToString())))
                    {
                        PlayerPrefs.SetString("opcionDesbloqueada_" + i.ToString(), "1");
                    }
                }

                if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + i.ToString()) == "5")
                {
                    if (PlayerPrefs.GetInt("LEVEL") >= int.Parse(PlayerPrefs.GetString("file_NivelRequeridoOpcion_" + i.ToString())))
                    {
                        if (monedasActuales >= int.Parse(PlayerPrefs.GetString("file_MonedasRequeridasOpcion_" + i.ToString())))
                        {
                            PlayerPrefs.SetString("opcionDesbloqueada_" + i.ToString(), "1");
                        }
                    }
                }


            }

        }//for


        
    }


}
