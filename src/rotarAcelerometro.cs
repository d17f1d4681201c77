/*
 * Tilts the object around z from the accelerometer: beyond ±0.2 on x, z steps by 0.03 per frame
 * toward -1 or 1, and inside that band it eases back toward 0.
 */
using UnityEngine;
public class rotarAcelerometro : MonoBehaviour
{
    private Quaternion localRotation;

    void Start()
    {
        // Starting from the world rotation keeps the object's initial x, y and w components, since
        // only z is changed afterwards.
        localRotation = transform.rotation;
    }
    void Update()
    {
        if (Input.acceleration.x < -0.2f)
        {
            if (localRotation.z > -1f)
            {
                localRotation.z -= 0.03f;
            }
        }
        else if (Input.acceleration.x > 0.2f)
        {
            if (localRotation.z < 1f)
            {
                localRotation.z += 0.03f;
            }
        }
        else
        {
            if (localRotation.z < 0f)
            {
                localRotation.z += 0.03f;
            }
            if (localRotation.z > 0f)
            {
                localRotation.z -= 0.03f;
            }

        }
        transform.rotation = localRotation;
    }
}
