/*
 * When the scene starts, hides the scene-loading indicator and sets the current screen to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PG_ManagerEscena : PG_Clase_Comunicadora
{
    private void Start()
    {
        pg_Manager_Mensajes.OcultarCargandoEscena();
        pg_Manager_Mensajes.varPantallaActual = 1;
    }
}
