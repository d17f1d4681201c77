/*
 * Animates a coin counter label toward the saved PlayerPrefs total "monedasTotales". While the
 * shown count is below the total, each frame it shows the coin object, plays the coin sound every
 * eighth frame, pulses the label's scale with LeanTween, and raises the shown count by a step that
 * shrinks as the gap narrows. Once the count has caught up, the coin object is hidden again.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class ContadorMonedasMiniJuegoAA : MonoBehaviour
{
    string stringMarcador = "0";
    /// <summary>
    /// Count currently shown. It starts at 0, so the label climbs from zero to the saved total
    /// after the scene loads.
    /// </summary>
    int monedasInicio;
    Text textoMarcador;
    AudioSource sonidoMonedas;
    bool animacionMonedas = true;
    /// <summary>
    /// Frame counter that cycles 0 to 7 and paces the sound and the slowest step.
    /// </summary>
    int contadorUpdate;

    public GameObject animMoneda;
    
    void Start()
    {
        textoMarcador = gameObject.GetComponent<Text>();
        sonidoMonedas = gameObject.GetComponent<AudioSource>();

        textoMarcador.text = stringMarcador;
    }

    void cambiarEstadoAnimacion()
    {
        animacionMonedas = true;
    }

    // Update is called once per frame
    void Update()
    {


        // A missing key reads as 0, so with no saved total nothing animates.
        if (PlayerPrefs.GetInt("monedasTotales")> monedasInicio)
        {
            if (animMoneda.activeInHierarchy == false)
            {
                animMoneda.SetActive(true);
            }
            
            if (contadorUpdate == 0)
            {
                sonidoMonedas.Play();
            }
            contadorUpdate++;
            // Wrapping at 8 makes the sound play on one frame in every eight.
            if (contadorUpdate == 8)
            {
                contadorUpdate = 0;
            }
            
            // animacionMonedas stops a new tween from starting until cambiarEstadoAnimacion runs
            // when the current ping-pong finishes.
            if(animacionMonedas == true)
            {
                LeanTween.scale(gameObject.transform.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.05f).setLoopPingPong(2).setOnComplete(cambiarEstadoAnimacion);
                animacionMonedas = false;
            }

            // The step depends on the gap to the total. For example, a gap of 1500 adds 60 per
            // frame, a gap of 250 adds 15, and a gap of 50 adds 1.
            if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 1000)
            {
                monedasInicio = monedasInicio + 60;
                textoMarcador.text = monedasInicio.ToString();
            }
            else if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 100)
            {
                monedasInicio = monedasInicio + 15;
                textoMarcador.text = monedasInicio.ToString();
            }
            else if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 10)
            {
                monedasInicio = monedasInicio + 1;
                textoMarcador.text = monedasInicio.ToString();
            }
            else if (PlayerPrefs.GetInt("monedasTotales") - monedasInicio > 1)
            {
                // For a gap of 2 to 10, the count rises by 1 only every eighth frame, which slows
                // the last few coins.
                if (contadorUpdate == 0)
                {
                    monedasInicio = monedasInicio + 1;
                    textoMarcador.text = monedasInicio.ToString();
                }
            }
            else
            {
                // Only a gap of exactly 1 reaches here, and the count snaps to the total.
                monedasInicio = PlayerPrefs.GetInt("monedasTotales");
                textoMarcador.text = monedasInicio.ToString();
            }
        }
        else
        {
            if (animMoneda.activeInHierarchy == true)
            {
                animMoneda.SetActive(false);
            }
        }
    }
}
