/*
 * Plays a phone ring over an intro overlay while the player is frozen. When the ring ends it fades
 * in the overlay text, and after 3 seconds it shows a press-E prompt. Pressing E restores movement
 * and fades the overlay out before destroying it.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroScript : MonoBehaviour
{
    private float counter;
    private bool fadeCounter;
    private float textAlpha;
    private bool textFade = true;
    private GameObject trykE;
    private AudioClip phone;
    private AudioSource audioSource;

    void Start()
    {

        PlayerController.firstPersonController.enabled = false;
        audioSource = gameObject.AddComponent<AudioSource>();
        phone = (AudioClip)Resources.Load("Sounds/phoneRing");
        audioSource.clip = phone;
        audioSource.volume = 0.5f;
        trykE = GameObject.FindGameObjectWithTag("TrykE");
        trykE.SetActive(false);
        audioSource.Play();
        gameObject.GetComponentInChildren<Text>().color = new Color(1.0f, 1.0f, 1.0f, textAlpha);
    }

    void Update()
    {

        // counter is advanced at the end of Update, so these checks see the time up to the
        // previous frame. textAlpha rises by 1 per second after the clip ends.
        if (counter >= phone.length)
        {
            textFade = false;
            textAlpha = textAlpha + Time.deltaTime;
        }


        if (counter >= 3.0f)
        {
            trykE.SetActive(true);
            if (Input.GetKeyDown(KeyCode.E))
            {
                fadeCounter = true;
                PlayerController.firstPersonController.enabled = true;
            }
        }

        if (textFade == false)
        {
            gameObject.GetComponentInChildren<Text>().color = new Color(1.0f, 1.0f, 1.0f, textAlpha);
        }


        if (fadeCounter == true)
        {
            gameObject.GetComponent<CanvasGroup>().alpha = gameObject.GetComponent<CanvasGroup>().alpha - Time.deltaTime;
        }

        // The alpha drops by 1 per second, so from 1.0 the object is destroyed after about 0.9
        // seconds.
        if (gameObject.GetComponent<CanvasGroup>().alpha <= 0.1f)
        {
            Destroy(gameObject);
        }

        counter = counter + Time.deltaTime;
    }
}
