/*
 * A coin counter on a UI Text. monedasTotales is recomputed as LEVEL times monedasFactor plus
 * monedasConseguidas, and darMonedas adds to monedasConseguidas before recomputing it.
 * recontarMonedas redraws the option locks, then counts the shown value up toward the stored total
 * while the text pulses. Start, darMonedas and a resume each call StopAllCoroutines before
 * restarting it, so one count runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PG_ContadorDeMonedas : PG_Clase_Comunicadora
{
    private string stringMarcador = "0";
    private bool aplicacionPausada;
    /// <summary>
    /// The value on screen. It starts at 0 and only moves up toward monedasTotales.
    /// </summary>
    private int monedasInicio;
    private Text textoMarcador;

    private bool animacionMonedas = true;

    /// <summary>
    /// Cycles from 0 to 7 in the loop, so the coin sound plays every eighth step.
    /// </summary>
    private int contadorUpdate;

    public GameObject candado1;
    public GameObject candado2;
    public GameObject candado3;
    public GameObject candado4;
    public GameObject candado5;
    public GameObject candado6;

    void Start()
    {
        textoMarcador = this.gameObject.GetComponent<Text>();
        textoMarcador.text = stringMarcador;

        actualizarMonedasTotales();
        

        StopAllCoroutines();
        StartCoroutine(recontarMonedas());
    }

    void cambiarEstadoAnimacion()
    {
        animacionMonedas = true;
    }

    public void actualizarMonedasTotales()
    {
        // Example: LEVEL 4, monedasFactor "25" and 30 coins earned give 4 * 25 + 30 = 130.
        // monedasFactor is parsed on each call, so a non-numeric value throws.
        PlayerPrefs.SetInt("monedasTotales", PlayerPrefs.GetInt("LEVEL") * int.Parse(PlayerPrefs.GetString("monedasFactor")) + PlayerPrefs.GetInt("monedasConseguidas"));
    }

    public void darMonedas(string clavePlayerPrefs, bool actualizarMarcadorMonedas = true, int multiplicador = 1)
    {
        // The reward is parsed from the string under clavePlayerPrefs and scaled: a stored "50"
        // with multiplicador 2 adds 100.
        PlayerPrefs.SetInt("monedasConseguidas", PlayerPrefs.GetInt("monedasConseguidas") + (int.Parse(PlayerPrefs.GetString(clavePlayerPrefs)) * multiplicador));
        actualizarMonedasTotales();

        if (actualizarMarcadorMonedas)
        {
            StopAllCoroutines();
            StartCoroutine(recontarMonedas());
        }
    }


    IEnumerator recontarMonedas()
    {

        CGUtilidadesGeneral.ComprobarBloqueoOpciones();

        if (candado1 != null)
        {
            // SendMessage calls MostrarCandado on that object's components, so each lock redraws
            // after ComprobarBloqueoOpciones.
            candado1.SendMessage("MostrarCandado");
        }

        if (candado2 != null)
        {
            candado2.SendMessage("MostrarCandado");
        }

        if (candado3 != null)
        {
            candado3.SendMessage("MostrarCandado");
        }

        if (candado4 != null)
        {
            candado4.SendMessage("MostrarCandado");
        }

        if (candado5 != null)
        {
            candado5.SendMessage("MostrarCandado");
        }

        if (candado6 != null)
        {
            candado6.SendMessage("MostrarCandado");
        }

        LeanTween.cancel(gameObject);
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        // Starts a 0.05 s ping-pong scale tween toward 1.2. It is cancelled once counting ends.
        LeanTween.scale(transform.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.05f).setLoopPingPong(0);

        while (PlayerPrefs.GetInt("monedasTotales") > monedasInicio)
        {


            if (contadorUpdate == 0)
            {
                pg_Control_Audio_Efectos.PlaySonidoMoneda();
            }

            contadorUpdate++;

            if (contadorUpdate == 8)
            {
                contadorUpdate = 0;
            }

            // The step shrinks with the gap. A gap of 25000 jumps to 10000 below the total; 5000
            // moves 100 per frame; 500 moves 10; 50 moves 1; 3 to 10 move 1 every 0.1 s with a
            // sound; 2 moves 1; a gap of 1 snaps to the total.
            if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 10000)
            {  
                monedasInicio = monedasInicio + (PlayerPrefs.GetInt("monedasTotales") - monedasInicio) - 10000;
                textoMarcador.text = monedasInicio.ToString();

                yield return null;
            }
            else if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 1000)
            {
                monedasInicio = monedasInicio + 100;
                textoMarcador.text = monedasInicio.ToString();
                yield return null;
            }
            else if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 100)
            {
                monedasInicio = monedasInicio + 10;
                textoMarcador.text = monedasInicio.ToString();
                yield return null;
            }
            else if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 10)
            {
                monedasInicio = monedasInicio + 1;
                textoMarcador.text = monedasInicio.ToString();
                yield return null;
            }
            else if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 2)
            {
                pg_Control_Audio_Efectos.PlaySonidoMoneda();
                monedasInicio = monedasInicio + 1;
                textoMarcador.text = monedasInicio.ToString();
                yield return new WaitForSeconds(0.1f);
            }
            else if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 1)
            {
                monedasInicio = monedasInicio + 1;
                textoMarcador.text = monedasInicio.ToString();
                yield return null;
            }
            else
            {
                // There is no yield here, but the loop condition is false right after, so the
                // coroutine ends.
                monedasInicio = PlayerPrefs.GetInt("monedasTotales");
                textoMarcador.text = monedasInicio.ToString();
            }


        }

        LeanTween.cancel(gameObject);
        LeanTween.scale(transform.gameObject, new Vector3(1f, 1f, 1f), 0f);
    }

    void Update()
    {
        // OnApplicationPause only raises this flag. The count restarts on the next Update.
        if (aplicacionPausada)
        {
            aplicacionPausada = false;

            StopAllCoroutines();
            StartCoroutine(recontarMonedas());
        }


    }

    void OnApplicationPause()
    {
        aplicacionPausada = true;
    }


}
