/*
 * Fills a UI Text, each time the object is enabled, with a requirement of the option stored under
 * opcionElegida: its required level, its required coins or its remaining days, read from
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscribirNivelRequeridoMensaje : MonoBehaviour
{
    private Text Texto;
    public bool monedasRequeridas;
    public bool nivelRequerido;
    public bool diasRequeridos;
    void OnEnable()
    {
        Texto = this.gameObject.GetComponent<Text>();

        // The checks run in order, so if more than one flag is set the last matching one sets the
        // text.
        if (nivelRequerido)
        {
            Texto.text = PlayerPrefs.GetString("file_NivelRequeridoOpcion_" + PlayerPrefs.GetInt("opcionElegida").ToString());
        }

        if (monedasRequeridas)
        {
            Texto.text = PlayerPrefs.GetString("file_MonedasRequeridasOpcion_" + PlayerPrefs.GetInt("opcionElegida").ToString());
        }

        if (diasRequeridos)
        {
            Texto.text = PlayerPrefs.GetInt("diasQueFaltanOpcion_" + PlayerPrefs.GetInt("opcionElegida").ToString()).ToString();
        }
    }
}
