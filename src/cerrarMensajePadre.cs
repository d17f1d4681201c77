/*
 * Closes the parent message on mouse release: plays the close sound, shrinks its scale to zero
 * over 0.2 s, destroys it after that delay, and stores control_mensajes_general as 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class cerrarMensajePadre : PG_Clase_Comunicadora
{

    //*********************************************************************
    void OnMouseUp()
    {
        pg_Control_Audio_Efectos.PlaySonidoCerrarMensaje();
        LeanTween.scaleX(transform.parent.gameObject, 0, 0.2f);
        LeanTween.scaleY(transform.parent.gameObject, 0, 0.2f);
        Destroy(transform.parent.gameObject, 0.2f);
        PlayerPrefs.SetInt("control_mensajes_general", 0);
    }
}
