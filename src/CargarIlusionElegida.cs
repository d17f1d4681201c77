using UnityEngine;
using UnityEngine.SceneManagement;

public class CargarIlusionElegida : PG_Clase_Comunicadora
{
    void OnMouseUp()
    {
        // Undoes the 1.2 shrink applied in OnMouseDown.
        gameObject.transform.localScale = new Vector3(transform.localScale.x * 1.2f, transform.localScale.y * 1.2f, transform.localScale.z);
        // Camera slides to x = 65 over 0.3 s, and the scene loads only when that tween completes.
        LeanTween.moveX(Camera.main.gameObject, 65, 0.3f).setOnComplete(CargaEscena);
    }

    void CargaEscena()
    {
        // For example, opcionElegida 0 loads build index 2.
        int escena = PlayerPrefs.GetInt("opcionElegida") + 2; //Indice de las escenas de Juego
        SceneManager.LoadScene(escena);
    }
    void OnMouseDown()
    {
        pg_Control_Audio_Efectos.PlaySonidoBoton();
        pg_Control_Audio_Efectos.SilenciarMusica(); //solo silencio la musica porque tengo que volver a la escena menu o escena juego y en esas habrá musica
        gameObject.transform.localScale = new Vector3(transform.localScale.x / 1.2f, transform.localScale.y / 1.2f, transform.localScale.z);
    }

}
