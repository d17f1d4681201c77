using UnityEngine;

public class ControladorMenuPrincipal : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
		// Entering the main menu always resets usandoPersonalizado to 0 and shows the bottom
		// banner.
		PlayerPrefs.SetInt("usandoPersonalizado", 0);
        AdinCube.Banner.Show(AdinCube.Banner.Size.BANNER, AdinCube.Banner.Position.BOTTOM);
    }

    void Awake () 	{
	}

				
}
