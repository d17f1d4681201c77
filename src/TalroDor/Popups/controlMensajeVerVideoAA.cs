using UnityEngine;

namespace TalroDor.Popups
{
    /// <summary>
    /// Holds the watch-video pop-up that the AA billboard asks for.
    /// </summary>
    public class controlMensajeVerVideoAA : MonoBehaviour
    {
        public GameObject mensajeVerVideo;

        public void PromptPopup()
        {
            mensajeVerVideo.SetActive(true);
        }
    }
}
