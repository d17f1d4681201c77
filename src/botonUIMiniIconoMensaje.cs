using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class botonUIMiniIconoMensaje : MonoBehaviour {

	PG_Manager_Preload varCargarSprites;
	int numMiniIcono;
	string numAppComprobar;
	int numAppDescargar;

	void Start () {

		
	}

	/// <summary>
	/// The chosen option stores a 1-based app number, so wwwSprite is indexed at that number minus
	/// 1. int.Parse throws if the stored value is empty or not an integer.
	/// </summary>
	void OnEnable(){

		varCargarSprites = GameObject.Find ("ControladorInicial").GetComponent<PG_Manager_Preload>();
		numMiniIcono = PlayerPrefs.GetInt ("opcionElegida");
		numAppComprobar = PlayerPrefs.GetString ("file_AppRequeridaOpcion_" + numMiniIcono.ToString ()).Trim();
		numAppDescargar = int.Parse(numAppComprobar);
		print ("Player pref opcion elegida=" + PlayerPrefs.GetInt ("opcionElegida"));
		print ("numAppComprobar=" + PlayerPrefs.GetString ("file_AppRequeridaOpcion_" + numMiniIcono.ToString ()).Trim ());
		print ("numAppDescargar=" +int.Parse(numAppComprobar));
		StartCoroutine (cargarSprite ());

	}

	public void AbrirUrl(){

		// Only when the sprite has loaded does a click log, open the store, destroy the message
		// two levels up after 0.2 s and reset control_mensajes_general to 0.
		if (varCargarSprites.wwwSprite [numAppDescargar - 1] != null) {
            CGUtilidadesGeneral.GAEvento ("PulsadoMiniIcono", "Desbloqueo por opcion", "opcion_" + (numMiniIcono ).ToString(), 1);
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + PlayerPrefs.GetString("file_PNMiniIconoApp_" + numAppDescargar.ToString()) + PlayerPrefs.GetString ("utmCodigoObligatorias"));

            Destroy(transform.parent.parent.gameObject, 0.2f);
            PlayerPrefs.SetInt("control_mensajes_general", 0);
		}
	}

	IEnumerator cargarSprite(){

		// Polls once a second until the preload controller fills the required app's slot.
		while (varCargarSprites.wwwSprite [numAppDescargar - 1] == null) {

			print ("INTENTO CARGAR MINICIONO " + (numAppDescargar-1).ToString ());
			yield return new WaitForSeconds(1.0f);
		}

		this.gameObject.GetComponent<Image>().sprite = varCargarSprites.wwwSprite [numAppDescargar-1];
    }


}
