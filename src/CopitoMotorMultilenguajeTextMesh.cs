using UnityEngine;
using UnityEngine.UI;

public class CopitoMotorMultilenguajeTextMesh : MonoBehaviour
{
    public int lineaDeTextoNumero; //linea de texto que contiene este objeto desde el archivo txt

    private TextMesh Texto;
    void Start()
    {
        Texto = this.gameObject.GetComponent<TextMesh>();
        // One-based line number, so subtract one; 0 or a number past the loaded lines throws at
        // Start.
        Texto.text = PG_Manager_Traducciones.lineasTextoMotorMultilenguaje[lineaDeTextoNumero-1];
    }
}
