using UnityEngine;

public class PG_Sustos_Final_Animacion : MonoBehaviour {

    public GameObject elCanvas;
    public GameObject elFondo;

    void Start () {
	
	}

    /// <summary>
    /// Each activation hides both panels, slides the camera to x 9.95 over 0.3 s and shows the
    /// bottom banner.
    /// </summary>
    void OnEnable()
    {
        elCanvas.SetActive(false);
        elFondo.SetActive(false);
        LeanTween.moveX(Camera.main.gameObject, 9.95f, 0.3f);
        AdinCube.Banner.Show(AdinCube.Banner.Size.BANNER, AdinCube.Banner.Position.BOTTOM);
    }

    void Update () {
	
	}
}
