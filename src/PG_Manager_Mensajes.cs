using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;



public class PG_Manager_Mensajes : PG_Clase_Comunicadora
{

		[Space(15)]
	public GameObject FondoMensajeNormal;
	public GameObject CerrarMensajeNormal;
	[Space(15)]

	//Mapa LEVELS
	public GameObject MensajeOpcion_1;
	//Mapa TIENDA DE MONEDAS
	public GameObject MensajeOpcion_2;
	//Mapa TIENDA DE ARMAS
	public GameObject MensajeOpcion_3;
	//Mapa TIENDA DE GOLD
	public GameObject MensajeOpcion_4;
	//Mapa COFRES
	public GameObject MensajeOpcion_5;
	//Mapa PERSONAJE
	public GameObject MensajeOpcion_6;

	//PANTALLA 1 OPCIONES
	public GameObject MensajeEncuesta;


	[Space(15)]
	//PANTALLA 2 OPCIONES
	public GameObject MensajeTiendaMonedas;
	public GameObject MensajeDescargarAppsRecompensadas;
	public GameObject MensajeValorar;
	public GameObject MensajeCompartir;
	public GameObject MensajeConsejos;
	public GameObject MensajeAdvertencias;

	//PANTALLA 5 OPCIONES
	public GameObject MensajeMasJuegos;
	public GameObject MensajePolitica;
	public GameObject MensajeConfiguracion;
	public GameObject MensajeSalir;
	public GameObject MensajeSalirPulsandoBack;

	[Space(15)]
	//PANTALLA 2 OPCION 3
	public GameObject MensajeLaserLuz;
	public GameObject MensajeLaserSinEnergia;
	public GameObject MensajeLaserInfo;

	[Space(15)]
	//COFRES
	public GameObject CofreRegalo;
	public GameObject CofreRegaloOpciones;

	[Space(15)]
	public GameObject FondoNegro;
	public GameObject LoadingIcono;
	public GameObject LoadingTexto;
	public TextMesh LoadingProgresoTexto;
	[Space(15)]
	public GameObject ContenedorFondos;

	//PRIVADAS
	GameObject MensajeActual;
	GameObject MensajeAnterior;
	GameObject MensajeSiguiente;
	public bool hayMensajeMostrandose = false;
	public bool bloqueoBotones = false;
	public bool varAbrirMensajeAnterior;
	public bool varAbrirMensajeSiguiente;
	public bool varAlCerrarEsteMensajeAbrirElAnterior;
	private int varTipoAnimacionCerrarOpcional = 0;
	private int varTipoAnimacionAbrirOpcional = 0;




	//Animaciones de muestra de objetos
	public int tipoAnimacionMensaje = 2;
	private bool varReproducirSonidos = true;
	private bool varReproducirSonidosCerrar = true;
	private bool varMensajeCerrableConScape = true;
	//COORDENADAS PARA MOVER LA CAMARA PRINCIPAL, PANTALLAS
	//Pantallas, hay 6
	public int varPantallaActual = 1;

	public float pantalla_1_x = 0;
	public float pantalla_1_y = 0;

	public float pantalla_2_x;
	public float pantalla_2_y = 0;

	public float pantalla_3_x;
	public float pantalla_3_y = 0;

	public float pantalla_4_x;
	public float pantalla_4_y = 0;

	public float pantalla_5_x;
	public float pantalla_5_y;
	public float pantalla_6_x;
	public float pantalla_6_y;

	//TIPOS DE ANIMACIONES PARA MOVER LA CAMARA
	public int tipoAnimacionCamaraPrincipal = 1;
	private int varProximoDestinoCamara = 0;
	public float varTiempoTransacion = 1;

	private Vector3[] destinoVector3 = new Vector3[6];

	private Vector3 posicionOriginalMensaje = Vector3.zero;
	private Vector3 escalaOriginalMensaje = Vector3.one;
	private Vector3 posicionOriginalFondoMensaje;
	private Vector3 escalaOriginalFondoMensaje;
	private Vector3 posicionOriginalBotonCerrar;
	private Vector3 escalaOriginalBotonCerrar;

	private Vector3 vector3CeroMenosZ = new Vector3(0f, 0f, 1f);

	//VARIABLES DE TIEMPO EN LAS ANIMACIONES
	float tiempoAnimacionAparecer = 0.2f;
	float tiempoAnimacionDesaparecer = 0.2f;
	float tiempoUnPocoMenos = 0.1F;
	Transform transformPosicionX;


	Vector3 miVector3;
	float posicionIzquierdaDeLaCamara = -15F;
	float posicionDerechaDeLaCamara = 15F;
	float valorDeAgrandarEscala = 1.2F;
	float valorDeReducirEscala = 0.9F;


	/// <summary>
	/// Start runs after Awake, so the close button and background must already be at their rest
	/// pose in the scene; that pose is used for every later reset.
	/// </summary>
	void Start()
	{
		// The camera targets keep the camera's current z so a move changes only x and y.
		destinoVector3[0] = new Vector3(pantalla_1_x, pantalla_1_y, Camera.main.transform.position.z);
		destinoVector3[1] = new Vector3(pantalla_2_x, pantalla_2_y, Camera.main.transform.position.z);
		destinoVector3[2] = new Vector3(pantalla_3_x, pantalla_3_y, Camera.main.transform.position.z);
		destinoVector3[3] = new Vector3(pantalla_4_x, pantalla_4_y, Camera.main.transform.position.z);
		destinoVector3[4] = new Vector3(pantalla_5_x, pantalla_5_y, Camera.main.transform.position.z);
		destinoVector3[5] = new Vector3(pantalla_6_x, pantalla_6_y, Camera.main.transform.position.z);

		posicionOriginalBotonCerrar = CerrarMensajeNormal.transform.localPosition;
		posicionOriginalFondoMensaje = FondoMensajeNormal.transform.localPosition;
		escalaOriginalBotonCerrar = CerrarMensajeNormal.transform.localScale;
		escalaOriginalFondoMensaje = FondoMensajeNormal.transform.localScale;

	}


	void Awake()
	{


		// Persists across scene loads. The escape handling works only while the active scene is
		// "PGMenu".
		DontDestroyOnLoad(this);
	}

	private void ManagerScapeMenu()
	{
		// Back on the main screen asks to quit. Screens 5 and 6 return to screen 2, and each other
		// screen returns to the one before it.
		if (varPantallaActual == 1)
		{
			MostrarMensaje(MensajeSalirPulsandoBack, true, 0, false, false, true, false);
		}
		else if (varPantallaActual == 2)
		{
			MoverCamaraPrincipal(true, false, 1, 0f, 0f);
		}
		else if (varPantallaActual == 3)
		{
			MoverCamaraPrincipal(true, false, 2, 0f, 0f);
		}
		else if (varPantallaActual == 4)
		{
			MoverCamaraPrincipal(true, false, 3, 0f, 0f);
		}
		else if (varPantallaActual == 5)
		{
			MoverCamaraPrincipal(true, false, 2, 0f, 0f);
		}
		else if (varPantallaActual == 6)
		{
			MoverCamaraPrincipal(true, false, 2, 0f, 0f);
		}

	}




	void Update()
	{
		//USADO PARA TODOS LOS MAPAS

		if (Input.GetKeyDown(KeyCode.Escape)) // if Back Button is pressed
		{
			string scene = SceneManager.GetActiveScene().name;
			if (scene == "PGMenu")
			{
				if (!hayMensajeMostrandose)
				{
					if (!bloqueoBotones)
					{
						ManagerScapeMenu();
					}
				}
				else
				{

					if (!bloqueoBotones)
					{
						if (varMensajeCerrableConScape)
						{
							// Escape closes only when the message was opened as escape-closable.
							// Closing this way plays the sound and opens no queued message.
							CerrarMensaje(MensajeActual, false, true);
						}
					}

				}
			}
		}
	}



	private void MostrarPublicidadNormal()
	{
		//Sacar una variable para ver si el jugador quiere publicidad
		if (PlayerPrefs.GetString("file_MostrarAdsFinalOpcion") == "1")
		{
			// Shown with a chance equal to the stored percentage, for example "30" means
			// Range(0,100) < 30, which is 30 of 100 values. int.Parse throws if the key is missing
			// or not numeric.
			if (UnityEngine.Random.Range(0, 100) < int.Parse(PlayerPrefs.GetString("file_FrecuenciaMostrarAdsFinalOpcion")))
			{
				//ADINCUBE PUBLICIDAD
				if (AdinCube.Interstitial.IsReady())
				{
					AdinCube.Interstitial.Show();
				}
			}
		}
	}

	//--------------------------------------------------
	//FUNCIONES PARA CARGAR ESCENAS
	//público, función CargarEscena, para cargar una escena pasando su nombre o número de posición
	public void CargarEscena(bool recargarEscena = false, bool cargarEscenaPorNombre = false, bool cargarEscenaPorNumero = false, string nombreEscena = "", int numeroEscena = 0, bool mostrarPublicidad = false, bool quitarMusicaFondo = true, bool cerrarMensajeActual = true)
	{
		if (cerrarMensajeActual && hayMensajeMostrandose)
		{
			// Closed without sound and without opening any queued message, before the loading
			// screen covers it.
			CerrarMensajeActual(false, false, false, 0, 0);
		}

		MostrarCargandoEscena();

		if (mostrarPublicidad)
		{
			//Mostrar publicidad
			MostrarPublicidadNormal();
		}
		if (recargarEscena == true)
		{
			//Recargar la escena actual
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			//Ocultar la pantalla de cargando
			OcultarCargandoEscena();
		}
		else
		{
			//Si no se ha pasado nombre ni número de escena, mostrar mensaje
			if (nombreEscena == string.Empty && numeroEscena == 0)
			{
				print("ERROR AL CARGAR LA ESCENA, NOMBRE O NUMERO DE ESCENA NULO");
				OcultarCargandoEscena();
			}
			//Si se ha pasado un nombre o un número correcto, cargar escena
			else
			{
				if (quitarMusicaFondo)
				{
					//Parar la música de fondo
					pg_Control_Audio_Efectos.SilenciarMusica();
				}
				//Cargar escena por nombre, se ha pasado un nombre válido
				if (cargarEscenaPorNombre == true)
				{
					StartCoroutine(CargarEscenaEnSegundoPlano(cargarEscenaPorNombre, false, nombreEscena, 0));
				}
				//Cargar escena por número, se ha pasado un número válido
				else if (cargarEscenaPorNumero == true)
				{
					StartCoroutine(CargarEscenaEnSegundoPlano(false, cargarEscenaPorNumero, string.Empty, numeroEscena));
				}
				else
				{
					OcultarCargandoEscena();
					bloqueoBotones = false;
					print("ALGO HA FALLADO AL INTENTAR CARGAR ESCENA");
				}

			}
		}
	}


	private IEnumerator CargarEscenaEnSegundoPlano(bool cargarPorNombre = false, bool cargarPorNumero = false, string nombreEscenaCargar = "", int numeroEscenaCargar = 0)
	{
		bloqueoBotones = true;
		AsyncOperation operacionAsincrona = null;
		if (cargarPorNombre)
		{
			operacionAsincrona = SceneManager.LoadSceneAsync(nombreEscenaCargar, LoadSceneMode.Single);
		}
		else if (cargarPorNumero)
		{
			operacionAsincrona = SceneManager.LoadSceneAsync(numeroEscenaCargar, LoadSceneMode.Single);
		}
		else
		{
			yield break;
		}

		// Unity reports at most 0.9 until activation, so the text goes from 0% to 89%. The loading
		// overlay and button lock are never cleared here; the new scene replaces the view.
		while (operacionAsincrona.progress < 0.9f)
		{
			int porcentaje = (int)(operacionAsincrona.progress * 100);
			LoadingProgresoTexto.text = porcentaje.ToString() + "%";
			yield return null;
		}

	}


	//--------------------------------------------------
	//FUNCIONES PARA MOSTRAR Y OCULTAR LA PANTALLA DE CARGANDO ENTRE ESCENAS
	public void MostrarCargandoEscena()
	{
		bloqueoBotones = true;
		//Mostrar el fondo negro
		FondoNegro.SetActive(true);
		//Mostrar icono loading
		LoadingIcono.SetActive(true);
		//Mostrar texto loading
		LoadingTexto.SetActive(true);
		//Mostrar progreso loading
		LoadingProgresoTexto.gameObject.SetActive(true);
	}

	//público, función OcultarCargandoEscena, ocultarla cuando la escena esté cargando
	public void OcultarCargandoEscena()
	{
		bloqueoBotones = false;
		//Ocultar el fondo negro
		FondoNegro.SetActive(false);
		//Ocultar icono loading
		LoadingIcono.SetActive(false);
		//Ocultar texto loading
		LoadingTexto.SetActive(false);
		//Ocultar progreso loading
		LoadingProgresoTexto.gameObject.SetActive(false);
	}

	//--------------------------------------------------
	//FUNCIONES PARA ANIMACIONES DE CAMARA
	private void MoverASuDestino()
	{
		Vector3 miDestino;
		for (int i = 0; i < 6; i++)
		{
			if (varProximoDestinoCamara == i + 1)
			{
				miDestino = destinoVector3[i];
			}
		}

	}


	private void AnimacionesCamara(float destinoX, float destinoY, float tiempoTransacion, int tipoAnimacionMoverCamara = 0)
	{
		//Tipo animacion a usar
		if (tipoAnimacionMoverCamara == 0)
		{
			tipoAnimacionMoverCamara = tipoAnimacionCamaraPrincipal;
		}

		Vector3 destinoVector3 = new Vector3(destinoX, destinoY, Camera.main.transform.position.z);

		//ANIMACIÓN 1
		if (tipoAnimacionMoverCamara == 1)
		{
			LeanTween.move(Camera.main.gameObject, destinoVector3, tiempoTransacion).setOnComplete(() =>
			{
				DesbloquearBotones();

				// varPantallaActual is updated only when the move ends, so the Escape mapping uses
				// the old screen until then.
				varPantallaActual = varProximoDestinoCamara;
			});
		}
		//ANIMACIÓN 2
		else if (tipoAnimacionMoverCamara == 2)
		{
			// The current zoom is saved first so it can be restored after zooming in to 0.1,
			// jumping the camera, and zooming back out, each half taking half the transition time.
			float sizeCamara = Camera.main.orthographicSize;
			LeanTween.value(Camera.main.orthographicSize, 0.1f, tiempoTransacion / 2).setOnUpdate(ActualizarZoomCamara).setOnComplete(() =>
		{
			LeanTween.move(Camera.main.gameObject, destinoVector3, 0);
			LeanTween.value(Camera.main.orthographicSize, sizeCamara, tiempoTransacion / 2).setOnUpdate(ActualizarZoomCamara).setOnComplete(() =>
			{
				DesbloquearBotones();

				varPantallaActual = varProximoDestinoCamara;
			});


		});
		}
		//ANIMACIÓN 3
		else if (tipoAnimacionMoverCamara == 3)
		{
			LeanTween.move(Camera.main.gameObject, destinoVector3, 0);
			DesbloquearBotones();
			varPantallaActual = varProximoDestinoCamara;
		}
	}

	void ActualizarZoomCamara(float zoomCamara)
	{
		Camera.main.orthographicSize = zoomCamara;
	}

	//--------------------------------------------------
	//MOVER LA CAMARA PRINCIPAL
	public void MoverCamaraPrincipal(bool moverADestino = false, bool moverLibremente = false, int destinoCamara = 1, float destinoXLibre = 0, float destinoYLibre = 0, int tipoAnimacionCamara = 0)
	{

		//Parámetros incorrectos
		if (moverADestino == false && moverLibremente == false) { return; }

		//No mover la pantalla
		bloqueoBotones = true;

		//El próximo destino de la cámara es el indicado en destinoCamara
		varProximoDestinoCamara = destinoCamara;
		if (moverADestino)
		{
			if (destinoCamara == 1)
			{
				AnimacionesCamara(pantalla_1_x, pantalla_1_y, varTiempoTransacion, tipoAnimacionCamara);
			}
			else if (destinoCamara == 2)
			{
				AnimacionesCamara(pantalla_2_x, pantalla_2_y, varTiempoTransacion, tipoAnimacionCamara);
			}
			else if (destinoCamara == 3)
			{
				AnimacionesCamara(pantalla_3_x, pantalla_3_y, varTiempoTransacion, tipoAnimacionCamara);
			}
			else if (destinoCamara == 4)
			{
				AnimacionesCamara(pantalla_4_x, pantalla_4_y, varTiempoTransacion, tipoAnimacionCamara);
			}
			else if (destinoCamara == 5)
			{
				AnimacionesCamara(pantalla_5_x, pantalla_5_y, varTiempoTransacion, tipoAnimacionCamara);
			}
			else if (destinoCamara == 6)
			{
				AnimacionesCamara(pantalla_6_x, pantalla_6_y, varTiempoTransacion, tipoAnimacionCamara);
			}
			else
			{
				bloqueoBotones = false;
			}
		}
		else if (moverLibremente)
		{
			AnimacionesCamara(destinoXLibre, destinoYLibre, varTiempoTransacion, tipoAnimacionCamara);
		}

	}

	//Mostrar regalo
	public void MostrarRegalo()
	{
		// The object is shown at scale (0,0,1), so something else must scale it up before it
		// becomes visible.
		CofreRegalo.transform.localScale = new Vector3(0F, 0f, 1F);
		CofreRegalo.SetActive(true);
	}

	public void MostrarRegaloOpciones()
	{
		CofreRegaloOpciones.transform.localScale = new Vector3(0f, 0f, 1F);
		CofreRegaloOpciones.SetActive(true);
	}

	public void OcultarRegalo()
	{
		CofreRegalo.SetActive(false);
		CofreRegaloOpciones.SetActive(false);
	}

	//--------------------------------------------------
	//FUNCIONES PARA ANIMACIONES DE MENSAJES
	//EN GENERAL(GENERAL = CUALQUIR MENSAJE)
	//Funciones para cerrar un mensaje.
	//Si se pasa un mensaje, se cierra ese en concreto
	//Si no se pasa un mensajes, se cierra el mensaje que está actualmente abierto
	//Si se pasa true en cerrarMensajeCerrado (abrirMensajeSiguiente), se abrirá el mensaje almacenado en MensajeSiguiente
	public void CerrarMensajeActual(bool abrirMensajeAnterior = false, bool abrirMensajeSiguiente = false, bool reproducirSonidoCerrar = true, int tipoAnimacionCerrar = 0, int tipoAnimacionAbrir = 0)
	{
		//Cerrar el mensaje actual..
		CerrarMensaje(MensajeActual, abrirMensajeSiguiente, reproducirSonidoCerrar, tipoAnimacionCerrar, tipoAnimacionAbrir);
	}

	public void CerrarMensaje(GameObject objetoMensaje, bool abrirMensajeSiguiente = false, bool reproducirSonidoCerrar = true, int tipoAnimacionCerrar = 0, int tipoAnimacionAbrir = 0)
	{
		// Buttons stay locked until CerrarMensajeDespuesDeAnimacion finishes. Every close path
		// ends there, including the no-tween ones.
		bloqueoBotones = true;
		//Cerrar el mensaje que se le pase..
		varReproducirSonidosCerrar = reproducirSonidoCerrar;
		varTipoAnimacionCerrarOpcional = tipoAnimacionCerrar;
		varTipoAnimacionAbrirOpcional = tipoAnimacionAbrir;
		varAbrirMensajeSiguiente = abrirMensajeSiguiente;
		AnimacionCerrarMensaje(objetoMensaje);
	}

	private void AnimacionCerrarMensaje(GameObject objetoMensaje)
	{
		print("tipoAnimacionCerrarOPcional " + varTipoAnimacionCerrarOpcional);

		int miTipoAnimacionCerrar;

		// 0 means use the default tipoAnimacionMensaje. Type 4 and unknown types hide the message
		// without any tween.
		if (varTipoAnimacionCerrarOpcional == 0)
		{
			miTipoAnimacionCerrar = tipoAnimacionMensaje;
		}
		else
		{
			miTipoAnimacionCerrar = varTipoAnimacionCerrarOpcional;
		}

		print("Animacion usada al cerrar " + miTipoAnimacionCerrar);
		print("tipo animacion mensaje " + tipoAnimacionMensaje);

		//Sacar el sonido de cerrar mensaje
		if (varReproducirSonidosCerrar)
		{
			pg_Control_Audio_Efectos.PlaySonidoCerrarMensaje();
		}

		if (miTipoAnimacionCerrar == 1)
		{
			LeanTween.scale(objetoMensaje, vector3CeroMenosZ, tiempoAnimacionDesaparecer).setOnComplete(() =>
			{
				//Terminar de cerrar el mensaje
				CerrarMensajeDespuesDeAnimacion(objetoMensaje);
			});
		}
		else if (miTipoAnimacionCerrar == 2)
		{

			LeanTween.scaleY(objetoMensaje, 0f, tiempoAnimacionDesaparecer).setOnComplete(() =>
			{
				//Terminar de cerrar el mensaje
				CerrarMensajeDespuesDeAnimacion(objetoMensaje);
			});

		}
		else if (miTipoAnimacionCerrar == 3)
		{
			LeanTween.scaleX(objetoMensaje, 0f, tiempoAnimacionDesaparecer).setOnComplete(() =>
			{
				//Terminar de cerrar el mensaje
				CerrarMensajeDespuesDeAnimacion(objetoMensaje);
			});
		}
		else if (miTipoAnimacionCerrar == 4)
		{
			//Terminar de cerrar el mensaje
			CerrarMensajeDespuesDeAnimacion(objetoMensaje);
		}
		else if (miTipoAnimacionCerrar == 5)
		{
			// Slides the message out to local x = 15, the same right-hand side that opening type 5
			// enters from.
			LeanTween.moveLocalX(objetoMensaje, posicionDerechaDeLaCamara, tiempoAnimacionDesaparecer).setOnComplete(() =>
			{
				//Terminar de cerrar el mensaje
				CerrarMensajeDespuesDeAnimacion(objetoMensaje);
			});
		}
		else
		{
			//Terminar de cerrar el mensaje
			CerrarMensajeDespuesDeAnimacion(objetoMensaje);
		}
	}


	//Función para ocultar un mensaje una vez ha terminado su animación
	private void CerrarMensajeDespuesDeAnimacion(GameObject objetoMensaje)
	{
		// Captured before MensajeAnterior is overwritten below, so the "reopen previous" branch at
		// the end can reopen the message that was behind the one being closed, not the one just
		// closed.
		GameObject mensajeAnteriorGuardado = MensajeAnterior;

		//Para ver qué mensajes se han ido cerrando paso a paso hasta llegar al que está actualmente
		MensajeAnterior = MensajeActual;

		//Parar la animación del mensaje..
		LeanTween.cancel(objetoMensaje);

		//Ocultar el mensaje
		objetoMensaje.SetActive(false);

		//Colocar el objeto en la posición original, ya que se ha ocultado
		print("posicion original 1" + posicionOriginalMensaje);
		// The scale and position are restored while the message is hidden, so the next open starts
		// from known values and not from a shrunk or shifted state.
		objetoMensaje.transform.localScale = escalaOriginalMensaje;
		objetoMensaje.transform.localPosition = posicionOriginalMensaje;

		//Ocultar fondo del mensaje 
		FondoMensajeNormal.SetActive(false);
		//Ocultar el botón de cerrar el mensaje 
		CerrarMensajeNormal.SetActive(false);

		//Colocar los fondos de los mensajes en su contenedor
		FondoMensajeNormal.transform.parent = ContenedorFondos.transform;
		CerrarMensajeNormal.transform.parent = ContenedorFondos.transform;
		FondoMensajeNormal.transform.localScale = escalaOriginalFondoMensaje;
		FondoMensajeNormal.transform.localPosition = posicionOriginalFondoMensaje;
		CerrarMensajeNormal.transform.localScale = escalaOriginalBotonCerrar;
		CerrarMensajeNormal.transform.localPosition = posicionOriginalBotonCerrar;

		//Indicar que ahora ya no hay ningún mensaje mostrándose
		hayMensajeMostrandose = false;

		//Desbloquear botones..
		bloqueoBotones = false;

		//Si hay un mensaje que estaba en segundo plano y se había programado para abrir..
		if (varAbrirMensajeSiguiente)
		{
			// Cleared before MostrarMensaje runs, because that call can start another close whose
			// completion would otherwise see the flag still set and reopen MensajeSiguiente again.
			varAbrirMensajeSiguiente = false;
			//Abrir ese mensaje
			MostrarMensaje(MensajeSiguiente, true, 0, false, varAbrirMensajeAnterior);
		}
		else if (varAbrirMensajeAnterior)
		{
			// Reached only when no next message was queued; the open uses the animation type
			// stored by the last CerrarMensaje call, with 0 meaning the default
			// tipoAnimacionMensaje.
			MostrarMensaje(mensajeAnteriorGuardado, true, varTipoAnimacionAbrirOpcional, false, false);
		}

	}


	public void MostrarMensaje(GameObject varMensaje, bool reproducirSonido = true, int tipoAnimacion = 0, bool cerrarEsteMensaje = false, bool alCerrarEsteMensajeAbrirElAnterior = false, bool mensajeCerrableConScape = true, bool forzarMostrarMensaje = false)
	{
		print("ABRIR MENSAJE ANTERIOR " + alCerrarEsteMensajeAbrirElAnterior);

		//Si se quiere cerrar este mensaje..
		if (cerrarEsteMensaje)
		{
			// A close-then-open request also records whether the previous message should come
			// back after this one; a dropped request leaves the open message's flag alone.
			varAbrirMensajeAnterior = alCerrarEsteMensajeAbrirElAnterior;
			//Guardar el mensaje para abrirlo cuando se complete la animación de este por cerrar
			MensajeSiguiente = varMensaje;
			//Cerrar mensaje
			CerrarMensaje(MensajeActual, true);
		}
		//Si se quiere mostrar un mensaje, y hay bloqueo de botones, salir de la función
		else if (bloqueoBotones && !forzarMostrarMensaje)
		{
			// A request made while a camera move, load or animation is in progress is dropped, not
			// queued.
			return;
		}
		//No se quiere cerrar un mensaje...
		//Comprobar si ya se está mostrando un mensaje..
		else if (!hayMensajeMostrandose)
		{
			bloqueoBotones = true;
			//Indicar que ahora se está mostrando ya un mensaje
			hayMensajeMostrandose = true;
			//Saber si el mensaje puede ser cerrado con el botón escape (menú)
			varMensajeCerrableConScape = mensajeCerrableConScape;
			//Saber si al abrr este mensaje queremos abrir el anterior
			varAbrirMensajeAnterior = alCerrarEsteMensajeAbrirElAnterior;
			//Guardar el mensaje seleccionado
			MensajeActual = varMensaje;
			//Colocar el objeto en la posición original, ya que se va a mostrar
			varMensaje.transform.localPosition = posicionOriginalMensaje;

			//Hacer que los objetos pertenezcan al mensaje a mostrar, así se mueven con el..
			FondoMensajeNormal.transform.parent = ContenedorFondos.transform;
			CerrarMensajeNormal.transform.parent = ContenedorFondos.transform;

			//Anclar a la cámara los fondos del mensaje
			FondoMensajeNormal.transform.localPosition = posicionOriginalFondoMensaje;
			FondoMensajeNormal.transform.localScale = escalaOriginalFondoMensaje;
			CerrarMensajeNormal.transform.localPosition = posicionOriginalBotonCerrar;
			CerrarMensajeNormal.transform.localScale = escalaOriginalBotonCerrar;

			//Hacer que los fondos sean hijos del mensaje para que se animen al entrar en escena
			FondoMensajeNormal.transform.parent = varMensaje.transform;
			CerrarMensajeNormal.transform.parent = varMensaje.transform;

			//Mostrar fondo del mensaje 
			FondoMensajeNormal.SetActive(true);
			//Mostrar el botón de cerrar el mensaje 
			CerrarMensajeNormal.SetActive(true);

			//Rescala el objeto
			varMensaje.transform.localScale = vector3CeroMenosZ;

			//Mostrar el objeto
			varMensaje.SetActive(true);

			//Sacar animación
			AnimarAbrirMensaje(varMensaje, tipoAnimacion, reproducirSonido);

		}
	}

	private void AnimarAbrirMensaje(GameObject objetoMensaje, int varTipoAnimacion = 0, bool varReproducirAudio = true)
	{
		//Si no se fija el sonido de la aparicion..
		varReproducirSonidos = varReproducirAudio;

		int miTipoAnimacion;

		if (varTipoAnimacion == 0)
		{
			miTipoAnimacion = tipoAnimacionMensaje;
		}
		else
		{
			miTipoAnimacion = varTipoAnimacion;
		}


		//Tipo de animación aparición
		if (miTipoAnimacion == 1)
		{
			//Ampliar el tamaño del objeto
			LeanTween.scale(objetoMensaje, new Vector3(escalaOriginalMensaje.x * valorDeAgrandarEscala, escalaOriginalMensaje.y * valorDeAgrandarEscala, escalaOriginalMensaje.z), tiempoAnimacionAparecer).setOnComplete(() =>
			{
				UnPocoMenos(objetoMensaje);
			});
		}
		else if (miTipoAnimacion == 2)
		{
			//Ampliar objeto
			LeanTween.scaleX(objetoMensaje, escalaOriginalMensaje.x * valorDeAgrandarEscala, 0f).setOnComplete(() =>
			{
				LeanTween.scaleY(objetoMensaje, escalaOriginalMensaje.y * valorDeAgrandarEscala, tiempoAnimacionAparecer).setOnComplete(() =>
				{
					UnPocoMenos(objetoMensaje);
				});
			});
		}
		else if (miTipoAnimacion == 3)
		{
			//Ampliar objeto
			LeanTween.scaleY(objetoMensaje, escalaOriginalMensaje.y * valorDeAgrandarEscala, 0f).setOnComplete(() =>
			{
				LeanTween.scaleX(objetoMensaje, escalaOriginalMensaje.x * valorDeAgrandarEscala, tiempoAnimacionAparecer).setOnComplete(() =>
				{
					UnPocoMenos(objetoMensaje);
				});
			});
		}
		else if (miTipoAnimacion == 4)
		{
			//Reducir
			objetoMensaje.transform.localScale = new Vector3(escalaOriginalMensaje.x * valorDeReducirEscala, escalaOriginalMensaje.y * valorDeReducirEscala, escalaOriginalMensaje.z);

			//Sacar el sonido de abrir mensaje
			if (varReproducirAudio)
			{
				pg_Control_Audio_Efectos.PlaySonidoAbrirMensaje();
			}

			//Desbloquear botones..
			DesbloquearBotones();
		}
		else if (miTipoAnimacion == 5)
		{
			//MOVER de la posicion derecha a la posicion original del mensaje
			miVector3.x = posicionDerechaDeLaCamara;
			miVector3.y = objetoMensaje.transform.localPosition.y;
			miVector3.z = objetoMensaje.transform.localPosition.z;

			objetoMensaje.transform.localPosition = miVector3;
			objetoMensaje.transform.localScale = escalaOriginalMensaje;

			LeanTween.moveLocal(objetoMensaje, posicionOriginalMensaje, tiempoAnimacionAparecer).setOnComplete(() =>
			{
				UnPocoMenos(objetoMensaje);
			});
		}
		else
		{
			//Reducir
			objetoMensaje.transform.localScale = new Vector3(escalaOriginalMensaje.x * valorDeReducirEscala, escalaOriginalMensaje.y * valorDeReducirEscala, escalaOriginalMensaje.z);

			//Sacar el sonido de abrir mensaje
			if (varReproducirAudio)
			{
				pg_Control_Audio_Efectos.PlaySonidoAbrirMensaje();
			}

			//Desbloquear botones..
			DesbloquearBotones();
		}


	}

	private void UnPocoMenos(GameObject ObjetoMensaje)
	{

		//Sacar el sonido de abrir mensaje
		if (varReproducirSonidos)
		{
			pg_Control_Audio_Efectos.PlaySonidoAbrirMensaje();
		}

		// Opening settles at 0.9 of the original scale after overshooting to 1.2, for example 1 to
		// 1.2 and then 0.9. Buttons unlock only when this last tween ends.
		LeanTween.scale(ObjetoMensaje, new Vector3(escalaOriginalMensaje.x * valorDeReducirEscala, escalaOriginalMensaje.y * valorDeReducirEscala, escalaOriginalMensaje.z), tiempoUnPocoMenos).setOnComplete(DesbloquearBotones);
	}

	//Función para desbloquear los botones cuando se haya abierto un mensaje.
	private void DesbloquearBotones()
	{
		bloqueoBotones = false;
	}


}
