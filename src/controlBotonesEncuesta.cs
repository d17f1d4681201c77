using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each button sets the flags for its step. The flags are tested independently, so several true
/// flags all run in the order listed.
/// </summary>
public class controlBotonesEncuesta : PG_Clase_Comunicadora {

	public InputField entradaTexto;
	public GameObject advertenciaEscribeAqui;
	public GameObject mensajeActual;
	public GameObject mensajeSiguiente;
	public bool EncuestaSi;
	public bool EncuestaNo;
	public bool EncuestaNo_Si;
	public bool EncuestaNo_No;
	public bool EncuestaOpcion_1;
	public bool EncuestaOpcion_2;
	public bool EncuestaOpcion_3;
	public bool EncuestaOpcion_4;
	public bool EncuestaOpcion_5;
	public bool EncuestaTextoLibre;
	public bool EncuestaEdad_1;
	public bool EncuestaEdad_2;
	public bool EncuestaEdad_3;
	public bool EncuestaEdad_4;
	public bool EncuestaEdad_5;
	public bool EncuestaEdad_6;
	public bool EncuestaAvatar_1;
	public bool EncuestaAvatar_2;
	public bool EncuestaOpcion_Fin;



	// Use this for initialization
	void Start () {
	
	}


	void AlmacenarTextoLibre () {

		// An empty field shows the warning and keeps this step open. Whitespace alone still counts
		// as an answer.
		if (entradaTexto.text == string.Empty) {
			advertenciaEscribeAqui.SetActive(true);
		}
		else {
			PlayerPrefs.SetString ("encuestaTextoLibre", entradaTexto.text);
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}

	}


	/// <summary>
	/// The event label is language;option;gender;age;text, for example English;3;1;2;fun. A key
	/// never set reads as empty and leaves an empty field between semicolons.
	/// </summary>
	void EnviarEncuesta () {

		//L'enquestat ha contestat l'enquesta
		string respuestasEncuesta = PlayerPrefs.GetString ("encuestaOpcion") + ";" + PlayerPrefs.GetString ("encuestaGenero") + ";" + PlayerPrefs.GetString ("encuestaEdad")   + ";" + PlayerPrefs.GetString ("encuestaTextoLibre");
		string Idioma = Application.systemLanguage.ToString();

		//Enviem l'enquesta
		CGUtilidadesGeneral.GAEvento ("Encuesta", "DatosEncuesta", Idioma + ";" + respuestasEncuesta, 1);
		pg_ContadorDeMonedas.darMonedas ("monedasPorEncuesta", true, 1);
		mensajeSiguiente.SetActive(true);
		mensajeActual.SetActive(false);
		
	}
	
	void OnMouseDown() {
		
		pg_Control_Audio_Efectos.PlaySonidoBoton ();
		// Pressing divides the scale by 1.2 and OnMouseUp multiplies it back. The two factors must
		// stay equal or the button drifts in size on every press.
		this.gameObject.transform.localScale = new Vector3(this.transform.localScale.x / 1.2f, this.transform.localScale.y / 1.2f, this.transform.localScale.z);
		
	}
	
	void OnMouseUp() {
		
		this.gameObject.transform.localScale = new Vector3(this.transform.localScale.x* 1.2f, this.transform.localScale.y* 1.2f, this.transform.localScale.z);
		

		if (EncuestaSi) {
			CGUtilidadesGeneral.GAEvento ("Encuesta", "aaEncuesta_SI", string.Empty , 1);
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaNo) {
			CGUtilidadesGeneral.GAEvento ("Encuesta", "aaEncuesta_NO", string.Empty , 1);
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaNo_Si) {
			CGUtilidadesGeneral.GAEvento ("Encuesta", "aaEncuesta_NO_SI", string.Empty, 1);
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaNo_No) {
			CGUtilidadesGeneral.GAEvento ("Encuesta", "aaEncuesta_NO_NO", string.Empty , 1);
			// Declining marks the survey done, resets control_mensajes_general to 0 and destroys
			// the message instead of moving on.
			PlayerPrefs.SetInt("encuestaRealizada", 1);
			PlayerPrefs.SetInt("control_mensajes_general", 0);
			Destroy (mensajeActual);
		}
		if (EncuestaOpcion_1) {
			PlayerPrefs.SetString ("encuestaOpcion", "1");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaOpcion_2) {
			PlayerPrefs.SetString ("encuestaOpcion", "2");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaOpcion_3) {
			PlayerPrefs.SetString ("encuestaOpcion", "3");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaOpcion_4) {
			PlayerPrefs.SetString ("encuestaOpcion", "4");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaOpcion_5) {
			PlayerPrefs.SetString ("encuestaOpcion", "5");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaTextoLibre) {
			AlmacenarTextoLibre ();
		}
		// Age buttons store codes 0-5, one less than the flag number.
		if (EncuestaEdad_1) {
			PlayerPrefs.SetString ("encuestaEdad", "0");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaEdad_2) {
			PlayerPrefs.SetString ("encuestaEdad", "1");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaEdad_3) {
			PlayerPrefs.SetString ("encuestaEdad", "2");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaEdad_4) {
			PlayerPrefs.SetString ("encuestaEdad", "3");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaEdad_5) {
			PlayerPrefs.SetString ("encuestaEdad", "4");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}
		if (EncuestaEdad_6) {
			PlayerPrefs.SetString ("encuestaEdad", "5");
			mensajeSiguiente.SetActive(true);
			mensajeActual.SetActive(false);
		}

		// The avatar is the last answer, so choosing it stores the gender and sends the survey at
		// once.
		if (EncuestaAvatar_1) {
			PlayerPrefs.SetString("encuestaGenero", "1");
			EnviarEncuesta ();
		}

		if (EncuestaAvatar_2) {
			PlayerPrefs.SetString ("encuestaGenero", "2");
			EnviarEncuesta ();
		}

		// The closing step marks the survey done and resets control_mensajes_general, as declining
		// does.
		if (EncuestaOpcion_Fin) {
			PlayerPrefs.SetInt("encuestaRealizada", 1);
			PlayerPrefs.SetInt("control_mensajes_general", 0);
			Destroy (mensajeActual);
		}

		
	}




}
