using UnityEngine;

/// <summary>
/// Vibrates every time the object is enabled, so toggling it triggers each scare.
/// </summary>
public class Vibrar_al_Susto : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    // OnEnable is called when the object becomes enabled and active.
    void OnEnable()
    {
        Debug.Log("Estoy vibrando");
        Handheld.Vibrate();
    }
}
