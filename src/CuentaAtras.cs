using UnityEngine;
using UnityEngine.UI;

public class CuentaAtras : MonoBehaviour
{
    public Text Texto;
    public int varContadorInicial;
    public float contadorMilisegundos;

    private float segundosTranscurridos;
    private int segundosEnteros;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        segundosTranscurridos = segundosTranscurridos + Time.deltaTime;
        segundosEnteros = Mathf.FloorToInt(segundosTranscurridos);
        print(segundosEnteros);
        // Counts down whole seconds. With varContadorInicial 3 it shows 3, 2, 1, and the object is
        // destroyed in the frame the value reaches 0.
        Texto.text = (varContadorInicial - segundosEnteros).ToString();

        if (segundosEnteros == varContadorInicial)
        {
            Destroy(gameObject);
        }

    }
}
