using UnityEngine;

public class cambiar_color_cara_juego_aa : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // Matches the sprite to the camera background each time the object is enabled.
        gameObject.GetComponent<SpriteRenderer>().color = Camera.main.backgroundColor;
    }
}
