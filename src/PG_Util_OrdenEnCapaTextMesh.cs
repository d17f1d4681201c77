using UnityEngine;

/// <summary>
/// Sets the MeshRenderer sorting order so a TextMesh can draw above or below sprites.
/// </summary>
public class PG_Util_OrdenEnCapaTextMesh : MonoBehaviour {
    public int ordenEnCapa = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a MeshRenderer on the same object.
        gameObject.GetComponent<MeshRenderer>().sortingOrder = ordenEnCapa;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
