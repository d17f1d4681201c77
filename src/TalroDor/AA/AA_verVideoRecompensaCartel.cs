/*
 * On tap, logs an advertising analytics event tagged with the saved LEVEL_PLAYED and opens the
 * video-reward prompt on the first controlMensajeVerVideoAA found in the scene.
 */
using TalroDor.Popups;
using UnityEngine;

namespace TalroDor.AA
{
    public class AA_verVideoRecompensaCartel : MonobehaviourHelper
    {
        void Start()
        {

        }

        void OnMouseDown()
        {
            CGUtilidadesGeneral.GAEvento("Publicidad", "Pulsado Cartel AA", "Pantalla " + PlayerPrefs.GetInt("LEVEL_PLAYED").ToString(), 1);
            FindObjectOfType<controlMensajeVerVideoAA>().PromptPopup();
        }

        void Update()
        {

        }
    }
}
