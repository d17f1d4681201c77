/*
 * At start, fills the object's Text, or failing that its TextMesh, with a translated line from
 * PG_Manager_Traducciones; lineaDeTextoNumero counts from 1, so a value of 1 reads index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PG_Traductor_Control : MonoBehaviour {
    public int lineaDeTextoNumero;
    private Text Texto;
    private TextMesh TextoMesh;

	void Start () {
        Texto = GetComponent<Text>();
        TextoMesh = GetComponent<TextMesh>();
        if (Texto != null) {
            Texto.text = PG_Manager_Traducciones.lineasTextoMotorMultilenguaje[lineaDeTextoNumero - 1];
        } else if (TextoMesh != null) {
            TextoMesh.text = PG_Manager_Traducciones.lineasTextoMotorMultilenguaje[lineaDeTextoNumero - 1];
        }
	}
}
