using UnityEngine;

/// <summary>
/// Turns on CandadoV when the chosen option's requirement is met, and CandadoX when it is not.
/// Start only activates these and never clears them, so with several flags set both can end up on.
/// </summary>
public class CandadosDentroMensaje : MonoBehaviour {

	public GameObject CandadoX;
	public GameObject CandadoV;
	public GameObject IconoDescargar;
	public bool CandadoNivel;
	public bool CandadoDescarga;
	public int numeroMiniIcono;
	public bool soloParaOffertWorks;
	public bool CandadoMonedas;
	bool aplicacionPausada;

	// Use this for initialization
	void Start () {
	
		if (CandadoNivel) {

			// The required level is a string pref keyed by opcionElegida. int.Parse throws if it
			// is missing or not a number.
			if(PlayerPrefs.GetInt("LEVEL") >= int.Parse(PlayerPrefs.GetString("file_NivelRequeridoOpcion_" + PlayerPrefs.GetInt ("opcionElegida").ToString()))){
				CandadoV.SetActive(true);
			}else{ 
				CandadoX.SetActive(true);
			}
		
		}

		if (CandadoMonedas) {
			
			if(PlayerPrefs.GetInt("monedasTotales") >= int.Parse(PlayerPrefs.GetString("file_MonedasRequeridasOpcion_" + PlayerPrefs.GetInt ("opcionElegida").ToString()))){
				CandadoV.SetActive(true);
			}else{ 
				CandadoX.SetActive(true);
			}
			
		}

        if (CandadoDescarga) {

            // The option stores an app number, which then selects that app's package name.
            string numAppNecesaria = PlayerPrefs.GetString("file_AppRequeridaOpcion_" + PlayerPrefs.GetInt("opcionElegida").ToString());

            if (CGUtilidadesGeneral.DetectarAppInstalada(PlayerPrefs.GetString("file_PNMiniIconoApp_" + numAppNecesaria)))
            {
                CandadoV.SetActive(true);
            }
            else
            {
                CandadoX.SetActive(true);
            }

        }
	
		
	} // void Start
	
	/// <summary>
	/// In offer mode, the download icon and CandadoV are never both on. A package name of "null"
	/// hides both.
	/// </summary>
	void OnEnable(){
		
		if (soloParaOffertWorks) {
			
			if (PlayerPrefs.GetString ("file_PNMiniIconoApp_" + numeroMiniIcono) != "null") {
				
				if (CGUtilidadesGeneral.DetectarAppInstalada(PlayerPrefs.GetString("file_PNMiniIconoApp_" + numeroMiniIcono))){
					CandadoV.SetActive (true);
					IconoDescargar.SetActive (false);
				} else {
					IconoDescargar.SetActive (true);
					CandadoV.SetActive (false);
				}
				
			} else {

				IconoDescargar.SetActive (false);
				CandadoV.SetActive (false);
			
			}
		
		}
				
	} // void onEnable


	// Update is called once per frame
	void Update () {

		// After a pause, the install state is checked once more, so an app installed while the
		// game was in the background shows as unlocked.
		if (aplicacionPausada) {
			
			if (soloParaOffertWorks) {
				
				if (PlayerPrefs.GetString ("file_PNMiniIconoApp_" + numeroMiniIcono) != "null") {
					
					if (CGUtilidadesGeneral.DetectarAppInstalada(PlayerPrefs.GetString("file_PNMiniIconoApp_" + numeroMiniIcono))){
						CandadoV.SetActive (true);
						IconoDescargar.SetActive (false);
					} else {
						IconoDescargar.SetActive (true);
						CandadoV.SetActive (false);
					}
					
				} else {
					
					IconoDescargar.SetActive (false);
					CandadoV.SetActive (false);
					
				}
				
			}

			aplicacionPausada=false;
		} // if aplicaciinpausada

	} // void Update

	/// <summary>
	/// Any pause callback marks one recheck for the next Update.
	/// </summary>
	void OnApplicationPause(){
		aplicacionPausada = true;
	}

} // Class
