using UnityEngine;
using UnityEngine.UI;

public class CopitoMotorMultilenguajeText : MonoBehaviour
{
    public int lineaDeTextoNumero; //linea de texto que contiene este objeto desde el archivo txt

    private Text Texto;
    void Start()
    {
        Texto = this.gameObject.GetComponent<Text>();
        // The number is one-based, so line 1 of the file is index 0; a value of 0 or past the end
        // throws.
        Texto.text = PG_Manager_Traducciones.lineasTextoMotorMultilenguaje[lineaDeTextoNumero - 1];
    }
}
