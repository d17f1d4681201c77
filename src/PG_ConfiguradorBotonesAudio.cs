/*
 * A toggle button for music or sound effects. OnEnable shows botonActivado or botonDesactivado
 * according to the stored pg_reproducirMusica or pg_reproducirAudio flag. Each release flips the
 * setting through PG_Control_Audio_Efectos, which writes the flag, and swaps the two visuals to
 * match.
 */
using UnityEngine;

public class PG_ConfiguradorBotonesAudio : PG_Clase_Comunicadora
{
    public GameObject botonActivado;
    public GameObject botonDesactivado;

    public bool tipoMusica;
    public bool tipoAudio;


    void OnEnable()
    {
        // Only 1 counts as on. An absent key reads as 0, so the button shows off until the setting
        // is saved.
        if (tipoMusica)
        {
            if (PlayerPrefs.GetInt("pg_reproducirMusica") == 1)
            {
                botonActivado.SetActive(true);
                botonDesactivado.SetActive(false);
            }
            else
            {
                botonActivado.SetActive(false);
                botonDesactivado.SetActive(true);
            }
        }
        
        if (tipoAudio)
        {
            if (PlayerPrefs.GetInt("pg_reproducirAudio") == 1)
            {
                botonActivado.SetActive(true);
                botonDesactivado.SetActive(false);
            }
            else
            {
                botonActivado.SetActive(false);
                botonDesactivado.SetActive(true);
            }
        }
    }

    private void OnMouseDown()
    {
        // Divides by 1.2 here and OnMouseUp multiplies by 1.2, so the size returns only when each
        // press is paired with a release.
        gameObject.transform.localScale = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.2f, transform.localScale.z);
    }


    void OnMouseUp()
    {
        gameObject.transform.localScale = new Vector3(transform.localScale.x * 1.2f, transform.localScale.y * 1.2f, transform.localScale.z);
        if (tipoMusica)
        {
            if (PlayerPrefs.GetInt("pg_reproducirMusica") == 1)
            {
                pg_Control_Audio_Efectos.SilenciarMusica();
                botonActivado.SetActive(false);
                botonDesactivado.SetActive(true);
            }
            else
            {
                pg_Control_Audio_Efectos.ReproducirMusica();
                botonActivado.SetActive(true);
                botonDesactivado.SetActive(false);
            }
        }
        if (tipoAudio)
        {
            if (PlayerPrefs.GetInt("pg_reproducirAudio") == 1)
            {
                pg_Control_Audio_Efectos.SilenciarAudio();
                botonActivado.SetActive(false);
                botonDesactivado.SetActive(true);

                
                // SilenciarAudio has already set the flag to 0, and PlaySonidoBoton checks it, so
                // muting plays no click.
                pg_Control_Audio_Efectos.PlaySonidoBoton();
            }
            else
            {
                pg_Control_Audio_Efectos.ReproducirAudio();
                botonActivado.SetActive(true);
                botonDesactivado.SetActive(false);

                
                
                // ReproducirAudio has just set the flag to 1, so turning sound back on does play
                // the click.
                pg_Control_Audio_Efectos.PlaySonidoBoton();
            }
        }
    }
}
