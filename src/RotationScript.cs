/*
 * Spins the object around its y axis by an amount per frame that starts at 5 degrees and shrinks
 * by the frame time. It removes itself once that amount reaches zero, after about five seconds.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour
{
    float rotation = 5;

    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(0, rotation, 0);
        rotation -= Time.deltaTime;
        Debug.Log(rotation);

        if (rotation <= 0)
            Destroy(this);
    }
}
