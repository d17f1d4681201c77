/*
 * An audio hub that persists across scene loads. Awake adds five AudioSources to its own object:
 * one looping music source and four effect sources, each preloaded with one clip. Playing an
 * effect restarts that effect's own source. The pg_reproducirAudio and pg_reproducirMusica flags
 * hold the on/off state, with 1 meaning on. Effect methods check the audio flag on every call.
 * Music is started and stopped only by ReproducirMusica and SilenciarMusica.
 */
using UnityEngine;

public class PG_Control_Audio_Efectos : PG_Clase_Comunicadora {


    private AudioSource reproductorAudio_1;
    private AudioSource reproductorAudio_2;
    private AudioSource reproductorAudio_3;
    private AudioSource reproductorAudio_4;

    private AudioSource reproductorMusica_1;

    public AudioClip sonidoClickBoton;
    public AudioClip sonidoAbrirMensaje;
    public AudioClip sonidoCerrarMensaje;
    public AudioClip sonidoMoneda;
    public AudioClip musicaFondo;
	// Use this for initialization
	void Start () {
		
	}

    void Awake()
    {
        // Keeps these sources and their clips alive across scenes. PG_Clase_Comunicadora finds
        // this instance with FindObjectOfType.
        DontDestroyOnLoad(this);

        reproductorMusica_1 = gameObject.AddComponent<AudioSource>();
        reproductorMusica_1.clip = musicaFondo;
        reproductorMusica_1.loop = true;
        // With playOnAwake off, music starts only when ReproducirMusica is called.
        reproductorMusica_1.playOnAwake = false;

        reproductorAudio_1 = gameObject.AddComponent<AudioSource>();
        reproductorAudio_1.playOnAwake = false;

        reproductorAudio_2 = gameObject.AddComponent<AudioSource>();
        reproductorAudio_2.playOnAwake = false;

        reproductorAudio_3 = gameObject.AddComponent<AudioSource>();
        reproductorAudio_3.playOnAwake = false;

        reproductorAudio_4 = gameObject.AddComponent<AudioSource>();
        reproductorAudio_4.playOnAwake = false;


        reproductorAudio_1.clip = sonidoClickBoton;
        reproductorAudio_2.clip = sonidoAbrirMensaje;
        reproductorAudio_3.clip = sonidoCerrarMensaje;
        reproductorAudio_4.clip = sonidoMoneda;
    }

    public void SilenciarAudio()
    {
        reproductorAudio_1.Stop();
        reproductorAudio_2.Stop();
        reproductorAudio_3.Stop();
        reproductorAudio_4.Stop();
        PlayerPrefs.SetInt("pg_reproducirAudio",0);
    }

    public void SilenciarMusica()
    {        
        reproductorMusica_1.Stop();
        PlayerPrefs.SetInt("pg_reproducirMusica", 0);
    }

    public void ReproducirAudio()
    {
        // Only sets the flag. Effects sound again from their next Play call.
        PlayerPrefs.SetInt("pg_reproducirAudio", 1);
    }

    public void ReproducirMusica()
    {
        PlayerPrefs.SetInt("pg_reproducirMusica", 1);
        reproductorMusica_1.Play();
    }

    public void PlaySonidoBoton()
    {        
        if (PlayerPrefs.GetInt("pg_reproducirAudio") == 1)
        {
            reproductorAudio_1.Play();
        }
    }

    public void PlaySonidoAbrirMensaje()
    {
        if (PlayerPrefs.GetInt("pg_reproducirAudio") == 1)
        {
            reproductorAudio_2.Play();
        }
    }

    public void PlaySonidoCerrarMensaje()
    {
        if (PlayerPrefs.GetInt("pg_reproducirAudio") == 1)
        {
            reproductorAudio_3.Play();
        }
    }

    public void PlaySonidoMoneda()
    {
        if (PlayerPrefs.GetInt("pg_reproducirAudio") == 1)
        {
            reproductorAudio_4.Play();
        }
    }


}
