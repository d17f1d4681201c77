/*
 * At start, shows the saved LEVEL value from PlayerPrefs in this object's TextMesh.
 */
using UnityEngine;

public class TextoNivelConseguido : MonoBehaviour {
    private TextMesh Texto;
	// Use this for initialization
	void Start () {
        Texto = gameObject.GetComponent<TextMesh>();
        Texto.text = PlayerPrefs.GetInt("LEVEL").ToString();
    }
}
