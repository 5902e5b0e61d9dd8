/*
 * Keeps this Text hidden until the nearest Image on this object or a parent is fully opaque, then
 * shows it for good.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckIfPArentIsShow : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().enabled = false;
    }


    void Update()
    {
        if (gameObject.GetComponentInParent<Image>().color.a >= 1)
        {
            GetComponent<Text>().enabled = true;
        }
    }
}
