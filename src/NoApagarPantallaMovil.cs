using UnityEngine;

public class NoApagarPantallaMovil : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This setting is global, so it stays in effect after this object is gone.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
