using UnityEngine;

public class PG_PlayMusicaFondoMenuPrincipal : PG_Clase_Comunicadora
{
    
    /// <summary>
    /// The music starts each time this object starts, so every instance in a loaded scene triggers
    /// it again.
    /// </summary>
    void Start()
    {
        pg_Control_Audio_Efectos.ReproducirMusica();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
