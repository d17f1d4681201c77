/*
 * Runs a clickable gift chest. When enabled it pops in with a scale tween and a sound, then starts
 * its Animator. A press and release opens the chest, grants coins, shrinks the chest away and
 * resets it, and yaHePulsado gates clicks so one opening pays out only once.
 */
using UnityEngine;


public class PG_RegaloDiario : PG_Clase_Comunicadora
{

    public GameObject cofreCerrado;
    public GameObject cofreAbierto;
    public GameObject cofreFrontal;
    public GameObject monedasAnimacion;

    /// <summary>
    /// Either flag or both can be set, and each true flag triggers its own coin grant on release.
    /// </summary>
    public bool cofreRegaloDiario, cofreRegaloLaser;

    /// <summary>
    /// True while a click is accepted. It is cleared on release and set again only in
    /// OcultarRegalo.
    /// </summary>
    bool yaHePulsado = true;

    private void Awake()
    {

      

    }

    private void OnEnable()
    {
        // Waits 2 s, grows to 1.2 over 0.4 s, plays the sound, settles back to 1 over 0.2 s, then
        // enables the Animator.
        LeanTween.scale(this.gameObject, new Vector3(1.2f, 1.2f, 1f), 0.4f).setDelay(2.0f).setOnComplete(() =>
         {
             pg_Control_Audio_Efectos.PlaySonidoAbrirMensaje();

             LeanTween.scale(this.gameObject, new Vector3(1f, 1f, 1f), 0.2f).setOnComplete(() => {

                 GetComponent<Animator>().enabled = true;
                 return;
             });
         });

    }

    private void OnDisable()
    {

        GetComponent<Animator>().enabled = false;


    }

    private void OnMouseDown()
    {

        if (yaHePulsado)
        {
            GetComponent<Animator>().enabled = false;

            pg_Control_Audio_Efectos.PlaySonidoBoton();
            // Press feedback divides x and y by 1.2, so 1 becomes about 0.833. OnMouseUp
            // multiplies by 1.2 to restore it, and z stays untouched.
            gameObject.transform.localScale = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.2f, transform.localScale.z);
        }

    }
   

    private void OnMouseUp()
    {
      
        if (yaHePulsado)
        {
            yaHePulsado = false;
            gameObject.transform.localScale = new Vector3(transform.localScale.x * 1.2f, transform.localScale.y * 1.2f, transform.localScale.z);

            cofreCerrado.SetActive(false);
            cofreAbierto.SetActive(true);
            cofreFrontal.SetActive(true);
            monedasAnimacion.SetActive(true);

            if (cofreRegaloDiario) {

                pg_ContadorDeMonedas.darMonedas("cantidadMonedasRegaloDiario", true, 1);          
            }

            if (cofreRegaloLaser)
            {
                pg_ContadorDeMonedas.darMonedas("cantidadMonedasRegaloLaser", true, 1);
            }

            LeanTween.scaleX(transform.gameObject, 0f, 0.2f).setDelay(1.8f);
            // After a 1.8 s delay both axes shrink to 0 over 0.2 s; only the Y tween's completion
            // calls OcultarRegalo.
            LeanTween.scaleY(transform.gameObject, 0f, 0.2f).setDelay(1.8f).setOnComplete( OcultarRegalo );
        }

    }

    void OcultarRegalo()
    {
        pg_Manager_Mensajes.OcultarRegalo();

        // Re-arms clicks and restores the closed chest. The scale stays 0 until the next OnEnable
        // tween grows it back.
        yaHePulsado = true;

        cofreCerrado.SetActive(true);
        cofreAbierto.SetActive(false);
        cofreFrontal.SetActive(false);
        monedasAnimacion.SetActive(false);

    }
}
