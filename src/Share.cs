/*
 * Share button. At start it builds the share text from a translated line plus the saved app URL
 * with a referral query appended, and loads an Android Java plugin class. Pressing plays a click
 * and shrinks the button by a factor of 1.2. Releasing restores the scale, calls the plugin's
 * static share method, and grants coins on the first share only.
 */
using UnityEngine;

public class Share : PG_Clase_Comunicadora {

    string titleShare;

    string contentShare;
    public int lineaTextoShare;

    string urlShare;

    /// <summary>
    /// Static field, set in Start; CallShare needs Start to have run first.
    /// </summary>
    static AndroidJavaClass sharePluginClass;

    // Use this for initialization
    void Start () {

        titleShare = PlayerPrefs.GetString("tituloJuego");
        urlShare = PlayerPrefs.GetString("urlAplicacion") + "&referrer=utm_source%3DCompartir%26utm_medium%3DShare";
        contentShare = PG_Manager_Traducciones.lineasTextoMotorMultilenguaje[lineaTextoShare - 1] + " " + urlShare;

        sharePluginClass = new AndroidJavaClass("com.ari.tool.UnityAndroidTool");

    }

    void OnMouseDown() {
        pg_Control_Audio_Efectos.PlaySonidoBoton();
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x/1.2f, gameObject.transform.localScale.y / 1.2f);
    }


    public static void CallShare(string handline, string subject, string text) {
        sharePluginClass.CallStatic("share", handline, subject, text);
    }

    void OnMouseUp() {
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * 1.2f, gameObject.transform.localScale.y * 1.2f);

        CallShare(titleShare, "", contentShare);

        // A missing key reads as 0, so the coins are granted only the first time and the flag then
        // stays set.
        if (PlayerPrefs.GetInt("haCompartido") == 0) {
            PlayerPrefs.SetInt("haCompartido", 1);
            pg_ContadorDeMonedas.darMonedas("monedasPorCompartir", true, 1);
        }
    }
}
