using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class botonUIMiniIcono : MonoBehaviour {

	PG_Manager_Preload varCargarSprites;
	public	int numeroMiniIconoArray;
	public bool masJuegosGratis;
	public bool pulsadoBotonBack;
	public bool pulsadoBotonSalir;
	public bool tiendaDescargas;
	string accionEvento;

	/// <summary>
	/// Only the first true flag sets the event action. With none set, the fallback text is sent.
	/// </summary>
	void Start () {

		if (masJuegosGratis) {
			accionEvento="Mas_Juegos_Gratis";
		}
		else if(pulsadoBotonBack){
			accionEvento="pulsado_boton_back";
		}
		else if(pulsadoBotonSalir){
			accionEvento="pulsado_boton_salir";
		}
		else if(tiendaDescargas){
			accionEvento="Tienda_descargas_recompensadas";
		}
		else {
			accionEvento="Desconocido, algo falla";		
		}
		
	}

	void OnEnable(){

		varCargarSprites = GameObject.Find ("ControladorInicial").GetComponent<PG_Manager_Preload>();
		StartCoroutine (cargarSprite ());

	}

	IEnumerator cargarSprite(){


		// The array index is zero-based but the pref keys start at 1, so slot 0 reads key _1. A
		// stored "null" means no icon, and the sprite is left as it is.
		if (PlayerPrefs.GetString ("file_UrlMiniIconoImagen_" + (numeroMiniIconoArray + 1).ToString ()) != "null") {
			// Polls once a second for as long as the preload controller leaves this slot empty.
			while (varCargarSprites.wwwSprite [numeroMiniIconoArray] == null) {
				
				print ("INTENTO CARGAR MINICIONO " + numeroMiniIconoArray.ToString ());
				yield return new WaitForSeconds(1.0f);
			}

			this.gameObject.GetComponent<Image>().sprite = varCargarSprites.wwwSprite [numeroMiniIconoArray];

		}


	}



	public void AbrirUrl(){

		int numApp = numeroMiniIconoArray + 1;

		// Clicks before the sprite has loaded do nothing and log no event.
		if (varCargarSprites.wwwSprite [numeroMiniIconoArray] != null) {
			// The store link is the package name from prefs with the utmCodigo suffix appended
			// unchanged.
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + PlayerPrefs.GetString("file_PNMiniIconoApp_" + numApp.ToString()) + PlayerPrefs.GetString("utmCodigo"));

			CGUtilidadesGeneral.GAEvento("PulsadoMiniIcono", accionEvento + " icono_" + numApp.ToString (), string.Empty, 1);
		}

	}


}
