/*
 * A button that opens the URL stored under politicaPrivacidad, dividing its scale by 1.2 on press
 * and multiplying it by 1.2 on release.
 */
using UnityEngine;

public class PG_Abrir_Politica : PG_Clase_Comunicadora
{
    private string URL;

    void Start()
    {
        // Read once in Start, so later changes to the key are not picked up.
        URL = PlayerPrefs.GetString("politicaPrivacidad");

    }
    private void OnMouseDown()
    {
        pg_Control_Audio_Efectos.PlaySonidoBoton();

        gameObject.transform.localScale = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.2f, transform.localScale.z);
    }

    void OnMouseUp()
    {
        gameObject.transform.localScale = new Vector3(transform.localScale.x * 1.2f, transform.localScale.y * 1.2f, transform.localScale.z);
        Application.OpenURL(URL);
    }

    void Update()
    {
        
    }
}
