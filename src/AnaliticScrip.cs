/*
 * At start, reports to analytics through CGUtilidadesGeneral: a session start if soloStartSesion
 * is set, and the screen nombrePantalla if soloMostrarPantalla is set; both can fire.
 */
using UnityEngine;
 
public class AnaliticScrip : MonoBehaviour
{
    public string nombrePantalla;
    public bool soloStartSesion;
    public bool soloMostrarPantalla;

    void Start()
    {
        if (soloStartSesion == true)
        {
            CGUtilidadesGeneral.GAEmpezarSesion();
        }
        if (soloMostrarPantalla == true)
        {
            CGUtilidadesGeneral.GAPantalla(nombrePantalla);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
