/*
 * Rate-app button. Pressing plays a click and shrinks x and y by a factor of 1.2; releasing
 * restores the scale and opens the URL saved as urlAplicacion.
 */
using UnityEngine;

public class ValorarAplicacion : PG_Clase_Comunicadora {

    string URL;
    // Use this for initialization
	void Start () {
        // Read only once, so a later change to the saved URL is not picked up.
        URL = PlayerPrefs.GetString("urlAplicacion");
	}

    void OnMouseDown() {
        pg_Control_Audio_Efectos.PlaySonidoBoton();
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x / 1.2f, gameObject.transform.localScale.y / 1.2f, gameObject.transform.localScale.z);
    }

    void OnMouseUp() {
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * 1.2f, gameObject.transform.localScale.y * 1.2f, gameObject.transform.localScale.z);

        Application.OpenURL(URL);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
