/*
 * Makes an Image pulse by moving its alpha back and forth between about 0.1 and 0.9 at changeSpeed
 * alpha units per second, reversing each time a bound is crossed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AlphaFlashing : MonoBehaviour
{
    private bool removingAlpha;
    private Image image;
    public float changeSpeed;

    void Start()
    {
        image = GetComponent<Image>();
        removingAlpha = false;

        // Zero would freeze the pulse, so it falls back to one.
        if (changeSpeed == 0)
            changeSpeed = 1;
    }

    void Update()
    {
        ChangeAlphaInImage();
    }
   
    private void ChangeAlphaInImage()
    {
        Color myColor = image.color;
        if (myColor.a <= 0.1f && removingAlpha == true)
        {
            removingAlpha = !removingAlpha;
        }
        else if (myColor.a >= 0.9f && removingAlpha == false)
        {
            removingAlpha = !removingAlpha;
        }

        float multiplyWith;
        if (removingAlpha == true)
        {
            multiplyWith = changeSpeed * (-1);
        }
        else
        {
            multiplyWith = changeSpeed;
        }

        // The step is scaled by frame time: with changeSpeed 1, a sweep from 0.9 down to 0.1 takes
        // about 0.8 seconds.
        myColor.a = myColor.a + (multiplyWith * Time.deltaTime);
        image.color = myColor;
    }
}
