/*
 * A button that shrinks by 1/1.2 on press and restores on release. On release, if a rewarded ad is
 * ready, it shows the ad and requests the next one. Completing an ad awards coins under the
 * monedasPorVideo key and logs an event.
 */
using UnityEngine;



public class MostrarVideoRecompensaVerySimple : PG_Clase_Comunicadora
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        pg_Control_Audio_Efectos.PlaySonidoBoton();

        gameObject.transform.localScale = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.2f, transform.localScale.z);
    }

    void OnMouseUp()
    {
        gameObject.transform.localScale = new Vector3(transform.localScale.x * 1.2f, transform.localScale.y * 1.2f, transform.localScale.z);
        if (AdinCube.Rewarded.IsReady())
        {
            AdinCube.Rewarded.Show();
            AdinCube.Rewarded.Fetch();            

        }
    }

    private void OnEnable()
    {
        // Paired with the removal in OnDisable, so each enable adds the handler once and a
        // disabled button gets no completion events.
        AdinCubeRewardedEventManager.OnAdCompleted += OnAdCompleted;

    }

    private void OnDisable()
    {
        AdinCubeRewardedEventManager.OnAdCompleted -= OnAdCompleted;

    }

    private void OnAdCompleted()
    {
        // The amount comes from the string stored under monedasPorVideo, multiplied by 1.
        pg_ContadorDeMonedas.darMonedas("monedasPorVideo", true, 1);
        CGUtilidadesGeneral.GAEvento("Publicidad", "VideoRecompensa", "ZonaMonedas", 1);
    }

    void VideoRecompensa(bool terminado)
    {
        if (terminado)
        {
            pg_ContadorDeMonedas.darMonedas("monedasPorVideo", true, 1);
            CGUtilidadesGeneral.GAEvento("Publicidad", "VideoRecompensa", "ZonaMonedas", 1);
        }
        else
        {
        }
    }
}
