using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the full-screen Image on this object; alpha 0 is clear and 1 is black.
/// </summary>
public class Fading : MonoBehaviour
{
    public float alpha = 0;

    private float fadeSpeed = 1;
    private int fadeDirection;
    private Image image;

    void Start()
    {
        image = GetComponent<Image>();
    }

    void Update()
    {
        alpha += fadeDirection * fadeSpeed * Time.deltaTime;

        if (alpha < 0)
            alpha = 0;
        else if (alpha > 1)
            alpha = 1;

        image.color = new Color(0, 0, 0, alpha);
    }

    /// <summary>
    /// 1 fades to black, -1 fades back to clear.
    /// </summary>
    public void BeginFade(int direction)
    {
        fadeDirection = direction;
    }
}
