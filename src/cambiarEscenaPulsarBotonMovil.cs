using UnityEngine;
using UnityEngine.SceneManagement;

public class cambiarEscenaPulsarBotonMovil : MonoBehaviour {

    public int escenaACambiar;

    // Use this for initialization
    void Start() {

    }


    // Update is called once per frame
    void Update()
    {
        // The back button on Android reports as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            {
                SceneManager.LoadScene(escenaACambiar);
            }
        }
    }
}
