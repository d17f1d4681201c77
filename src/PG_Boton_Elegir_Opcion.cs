/*
 * An option button driven by PlayerPrefs keys suffixed with varOpcionElegida. Start shows the lock
 * that matches the option's state and prints its coin price. A click is ignored while the message
 * manager blocks buttons. Otherwise a pending survey message comes first. If no survey is pending,
 * the click either opens the unlock message for the option's requirement type or, when the option
 * is unlocked, moves the main camera. MostrarCandado is public so other objects can redraw the
 * lock.
 */
using UnityEngine;

public class PG_Boton_Elegir_Opcion : PG_Clase_Comunicadora
{
    private int varNivelRequerido;
    public int varOpcionElegida;
    /// <summary>
    /// Requirement type, parsed again on each click of a locked option. Values 1 to 6 pick one of
    /// the six unlock messages.
    /// </summary>
    private int varTipoDesbloqueo; 


    public GameObject candadoTipo_1;
    public GameObject candadoTipo_2;
    public GameObject candadoTipo_3;
    public GameObject candadoTipo_4;
    public GameObject candadoTipo_5;
    public GameObject candadoTipo_6;

    public GameObject candadoAbierto; 
    public GameObject precioMonedas; 

    public bool irArriba; 
    public bool irAbajo;

    private bool aplicacionPausada; 

    public int ordenEnCapaMonedas;
    public TextMesh textoPrecio;    

    private Vector3 reestablecerBoton;
    private Vector3 reducirBoton;
    // Use this for initialization
    void Start()
    {        
        MostrarCandado();

        textoPrecio.GetComponent<MeshRenderer>().sortingOrder = ordenEnCapaMonedas;

        textoPrecio.text = PlayerPrefs.GetString("file_MonedasRequeridasOpcion_" + varOpcionElegida.ToString());

        // Both scales are taken once from the starting scale. Press and release then assign
        // absolute values, so repeated clicks cannot drift the size.
        reducirBoton = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.2f, transform.localScale.z);
        reestablecerBoton = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
    }

    void OnMouseDown()
    {
        // While bloqueoBotones is set, a press neither plays the sound nor shrinks the button.
        // OnMouseUp checks the same flag.
        if (pg_Manager_Mensajes.bloqueoBotones)
        {
            return;
        }

        pg_Control_Audio_Efectos.PlaySonidoBoton();

        gameObject.transform.localScale = reducirBoton;
    }



    void OnMouseUp()
    {
        if (pg_Manager_Mensajes.bloqueoBotones)
        {
            return;
        }

        gameObject.transform.localScale = reestablecerBoton;

        // The survey takes priority: while mostrarEncuesta is "1" and encuestaRealizada is 0,
        // every click shows it instead of acting on the option.
        if (PlayerPrefs.GetString("mostrarEncuesta") == "1" && PlayerPrefs.GetInt("encuestaRealizada") == 0)
        {
            pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeEncuesta, true, 0, false, false, false, false);
        }
        else
        {
            // Only "0" takes the locked path. Any other value, including an absent key, falls
            // through to the camera move.
            if (PlayerPrefs.GetString("opcionDesbloqueada_" + varOpcionElegida.ToString()) == "0")
            {
                // Trim lets " 3 " parse as 3. A non-numeric value makes int.Parse throw.
                varTipoDesbloqueo = int.Parse(PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + varOpcionElegida.ToString()).Trim());

                // Stored before the message opens, so the message can read which option it
                // describes, as EscribirNivelRequeridoMensaje does.
                PlayerPrefs.SetInt("opcionElegida", varOpcionElegida);

                // Each check also requires control_mensajes_general to be 0, so no message opens
                // while it is non-zero. A type outside 1 to 6 opens nothing.
                if (varTipoDesbloqueo == 1 && PlayerPrefs.GetInt("control_mensajes_general") == 0)
                {
                    pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeOpcion_1, true, 0, false, false, true, false);
                }

                if (varTipoDesbloqueo == 2 && PlayerPrefs.GetInt("control_mensajes_general") == 0)
                {
                    pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeOpcion_2, true, 0, false, false, true, false);
                }

                if (varTipoDesbloqueo == 3 && PlayerPrefs.GetInt("control_mensajes_general") == 0)
                {
                    pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeOpcion_3, true, 0, false, false, true, false);
                }

                if (varTipoDesbloqueo == 4 && PlayerPrefs.GetInt("control_mensajes_general") == 0)
                {
                    pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeOpcion_4, true, 0, false, false, true, false);
                }

                if (varTipoDesbloqueo == 5 && PlayerPrefs.GetInt("control_mensajes_general") == 0)
                {
                    pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeOpcion_5, true, 0, false, false, true, false);
                }

                if (varTipoDesbloqueo == 6 && PlayerPrefs.GetInt("control_mensajes_general") == 0)
                {
                    pg_Manager_Mensajes.MostrarMensaje(pg_Manager_Mensajes.MensajeOpcion_6, true, 0, false, false, true, false);
                }


            }
            else
            {
                // The branches differ only in the camera target passed to MoverCamaraPrincipal: 5
                // for irArriba, 6 for irAbajo, 3 otherwise. irArriba wins if both flags are set.
                if (irArriba)
                {
                    PlayerPrefs.SetInt("opcionElegida", varOpcionElegida);
                    pg_Manager_Mensajes.MoverCamaraPrincipal(true, false, 5, 0f, 0f, 0);
                }
                else if (irAbajo)
                {
                    PlayerPrefs.SetInt("opcionElegida", varOpcionElegida);
                    pg_Manager_Mensajes.MoverCamaraPrincipal(true, false, 6, 0f, 0f, 0);
                }
                else
                {
                    PlayerPrefs.SetInt("opcionElegida", varOpcionElegida);
                    pg_Manager_Mensajes.MoverCamaraPrincipal(true, false, 3, 0f, 0f, 0);
                }
            }


        }
    }

    public void MostrarCandado()
    {
        print("mostrar candado");



        // Hiding every lock first means a redraw after a state change leaves no stale lock
        // visible.
        candadoTipo_1.SetActive(false);
        candadoTipo_2.SetActive(false);
        candadoTipo_3.SetActive(false);
        candadoTipo_4.SetActive(false);
        candadoTipo_5.SetActive(false);
        candadoTipo_6.SetActive(false);
        candadoAbierto.SetActive(false);

        if (PlayerPrefs.GetString("opcionDesbloqueada_" + varOpcionElegida.ToString()) == "1")
        {


            // precioMonedas is hidden here and never shown again, so the price stays hidden once
            // the option is seen unlocked.
            candadoAbierto.SetActive(true);
            precioMonedas.SetActive(false);


        }
        else
        {


            // Exact string comparison with no Trim. A value outside "1" to "6" leaves all locks
            // hidden.
            if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + varOpcionElegida.ToString()) == "1")
            {
                candadoTipo_1.SetActive(true);
            }

            if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + varOpcionElegida.ToString()) == "2")
            {
                candadoTipo_2.SetActive(true);
            }

            if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + varOpcionElegida.ToString()) == "3")
            {
                candadoTipo_3.SetActive(true);
                
            }

            if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + varOpcionElegida.ToString()) == "4")
            {
                candadoTipo_4.SetActive(true);
            }

            if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + varOpcionElegida.ToString()) == "5")
            {
                candadoTipo_5.SetActive(true);
            }

            if (PlayerPrefs.GetString("file_TipoRequerimientoOpcion_" + varOpcionElegida.ToString()) == "6")
            {
                candadoTipo_6.SetActive(true);
            }

        }


    }

}
