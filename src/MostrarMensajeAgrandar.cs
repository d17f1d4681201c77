/*
 * Animates a message panel. Awake shrinks it to zero, Start centres it on the main camera and pops
 * it above its original size, and UnPocoMenos settles it back. Escape scales it to zero and
 * destroys it. The daily-gift variant waits two seconds, overshoots to 1.5x, returns to exactly 1x
 * and then enables its Animator. The original X/Y scale is captured in Awake before the zero-scale
 * tween, so every later target is a multiple of the designed size.
 */
using UnityEngine;

public class MostrarMensajeAgrandar : PG_Clase_Comunicadora
{
    public bool botonBack;
    public bool soloEncuesta;

    private float escalaOriginalX;
    private float escalaOriginalY;
    public bool soloRegaloDiario;

    void Start()
    {
        if (soloRegaloDiario)
        {
            transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, transform.position.z);
            // Example: with an original scale of 2 this grows from 0 to 3 over 0.4 s after a 2 s
            // delay. Only the Y tween's completion chains the next step.
            LeanTween.scaleX(gameObject, escalaOriginalX * 1.5f, 0.4f).setDelay(2);
            LeanTween.scaleY(gameObject, escalaOriginalY * 1.5f, 0.4f).setDelay(2).setOnComplete(UnPocoMenos);
        }
        else
        {
            pg_Control_Audio_Efectos.PlaySonidoAbrirMensaje();

            transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, transform.position.z);
            LeanTween.scaleX(gameObject, escalaOriginalX * 1.2f, 0.2f);
            LeanTween.scaleY(gameObject, escalaOriginalY * 1.2f, 0.2f).setOnComplete(UnPocoMenos);
        }
    }
    void UnPocoMenos()
    {
        if (soloRegaloDiario)
        {
            pg_Control_Audio_Efectos.PlaySonidoAbrirMensaje();
            LeanTween.scaleX(gameObject, escalaOriginalX * 1f, 0.2f);
            LeanTween.scaleY(gameObject, escalaOriginalY * 1f, 0.2f).setOnComplete(AnimarRegalo);
        }
        else
        {
            // The normal path settles at 0.9 of the original size, not 1.
            LeanTween.scaleX(gameObject, escalaOriginalX * 0.9f, 0.1f);
            LeanTween.scaleY(gameObject, escalaOriginalY * 0.9f, 0.1f);
        }
    }

    void AnimarRegalo()
    {
        GetComponent<Animator>().enabled = true;
    }

    private void Awake()
    {
        escalaOriginalX = gameObject.transform.localScale.x;
        escalaOriginalY = gameObject.transform.localScale.y;
        if (!botonBack)
        {
            // Zero-duration tweens collapse the panel at once. Panels flagged botonBack skip this
            // and keep their scale.
            LeanTween.scaleX(gameObject, 0f, 0f);
            LeanTween.scaleY(gameObject, 0f, 0f);
        }

    }

    void Destruir()
    {
        Object.Destroy(gameObject);
        // Resets control_mensajes_general to 0. Option buttons require that value before they open
        // a new message.
        PlayerPrefs.SetInt("control_mensajes_general", 0);
    }

    void CerrarMensaje()
    {
        pg_Control_Audio_Efectos.PlaySonidoCerrarMensaje();
        LeanTween.scaleX(gameObject, 0f, 0.2f);
        LeanTween.scaleY(gameObject, 0f, 0.2f).setOnComplete(Destruir);
    }

    // Update is called once per frame
    void Update()
    {
        if (!soloEncuesta && !soloRegaloDiario && Input.GetKeyDown(KeyCode.Escape))
        {
            CerrarMensaje();
        }
    }
}
