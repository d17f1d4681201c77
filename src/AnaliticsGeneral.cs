using UnityEngine;

/// <summary>
/// Sends analytics on Start, on click, or both. Each enabled flag fires on its own, always in the
/// order session, screen, event.
/// </summary>
public class AnaliticsGeneral : MonoBehaviour {

	public bool usarAlStart;
	public bool usarAlClick;

	public bool soloStartSesion;

	public bool soloMostrarPantalla;
	public string nombrePantalla;

	public bool soloMostrarEvento;
	public string categoriaEvento;
	public string accionEvento;
	public string etiquetaEvento;
	public int valorEvento;


	// Use this for initialization
	void Start () {


		if (usarAlStart) {
			
			if (soloStartSesion) {
				CGUtilidadesGeneral.GAEmpezarSesion ();
			}
			if (soloMostrarPantalla) {
				CGUtilidadesGeneral.GAPantalla (nombrePantalla);
			}

			if(soloMostrarEvento){
				CGUtilidadesGeneral.GAEvento (categoriaEvento, accionEvento, etiquetaEvento, valorEvento);
			}

		}

	} // Start

	/// <summary>
	/// OnMouseDown needs a collider on this object. It applies the same three flags as Start.
	/// </summary>
	public void OnMouseDown(){

		if (usarAlClick) {
			
			if (soloStartSesion) {
				CGUtilidadesGeneral.GAEmpezarSesion ();
			}
			if (soloMostrarPantalla) {
				CGUtilidadesGeneral.GAPantalla (nombrePantalla);
			}

			if(soloMostrarEvento){
				CGUtilidadesGeneral.GAEvento (categoriaEvento, accionEvento, etiquetaEvento, valorEvento);
			}
				
		}


	}

}
