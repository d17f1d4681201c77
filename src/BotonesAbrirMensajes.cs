/*
 * Turns a clicked object or a UI button into an opener for the messages chosen by its flags, shown
 * through the shared message manager. A mouse press plays the button sound and shrinks the object.
 * The release restores its size, optionally destroys the current message, and opens messages only
 * while the stored key control_mensajes_general reads 0. The UI entry point skips that key check.
 */
using UnityEngine;

public class BotonesAbrirMensajes : PG_Clase_Comunicadora
{
    public bool MensajeEncuesta;
    public bool MensajeTiendaMonedas;
    public bool MensajeValorar;
    public bool MensajeCompartir;
    public bool MensajeConsejos;
    public bool MensajeAdvertencias;
    public bool MensajeMasJuegos;
    public bool MensajePolitica;
    public bool MensajeConfiguracion;
    public bool MensajeSalir;
    public GameObject MensajeActual;
    public bool cerrarMensajeActual;

    void OnMouseDown()
    {
        pg_Control_Audio_Efectos.PlaySonidoBoton();
        // Dividing x and y by 1.2 here and multiplying them by 1.2 on release brings back the
        // starting size, e.g. 1.2 becomes 1.0 and then 1.2 again; z is left unchanged.
        gameObject.transform.localScale = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.2f, transform.localScale.z);
    }
    void OnMouseUp()
    {
        gameObject.transform.localScale = new Vector3(transform.localScale.x * 1.2f, transform.localScale.y * 1.2f, transform.localScale.z);
        if (cerrarMensajeActual)
        {
            Destroy(MensajeActual);
            // Resetting the key to 0 marks no message as open, so the check below can open the new
            // message right after the old one is destroyed.
            PlayerPrefs.SetInt("control_mensajes_general", 0);


        }
        // GetInt returns 0 for a missing key, so messages open on a first run; any other stored
        // value stops a click from opening them.
        if (PlayerPrefs.GetInt("control_mensajes_general") == 0)
        {
            AbrirMensajes();
        }
    }
    //************************************************************
    public void AbrirMensajeBotonesUI()
    {
        pg_Control_Audio_Efectos.PlaySonidoBoton();
        AbrirMensajes();



    }//FIN  AbrirMensajeBotonesUI
    //************************************************************
    void AbrirMensajes()
    {
        // Each flag is tested on its own, so several set flags show several messages in this fixed
        // order, and with none set nothing is shown.
        if (MensajeEncuesta)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeEncuesta, true, 0, false, false, true, false);
        }
        if (MensajeTiendaMonedas)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeTiendaMonedas, true, 0, false, false, true, false);
        }
        if (MensajeValorar)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeValorar, true, 0, false, false, true, false);
        }
        if (MensajeCompartir)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeCompartir, true, 0, false, false, true, false);
        }
        if (MensajeConsejos)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeConsejos, true, 0, false, false, true, false);
        }
        if (MensajeAdvertencias)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeAdvertencias, true, 0, false, false, true, false);
        }
        if (MensajeMasJuegos)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeMasJuegos, true, 0, false, false, true, false);
        }
        if (MensajePolitica)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajePolitica, true, 0, false, false, true, false);
        }
        if (MensajeConfiguracion)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeConfiguracion, true, 0, false, false, true, false);
        }
        if (MensajeSalir)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeSalir, true, 0, false, false, true, false);
        }

    }

}
