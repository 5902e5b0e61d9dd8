/*
 * Shows a typewriter-style intro message after a phone ring. When the clip has played, a coroutine
 * reveals the text one character at a time, then a press-E prompt fades in. Pressing E restores
 * player movement, lifts the zone silence and fades out the parent canvas before destroying it.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class TextScroll : MonoBehaviour
{


    private float counter;
    private string fullText;
    private string currentText = string.Empty;
    public float delay = 0.1f;
    private bool fadeCounter;
    private float trykAlpha;
    private bool trykCounter;
    private GameObject trykE;
    private AudioClip phone;
    private AudioSource audioSource;

    void Start()
    {

        fullText = "“Hr Løvenskjold har betalt os en god hyre for at opklare det her, men han har \n" +
                    "ikke just gjort det nemt for os. Vi har kun lidt over et kvarter til at finde ud af hvad \n" +
                    "der er sket, før gerningsstedet bliver lukket af igen. Vi kunne ikke få lov til at se \n" +
                    "Victoria, og badeværelset hvor hun blev fundet, er blevet lukket helt af. Alt vi ved er \n" +
                    "at pigen umiddelbart har modtaget et slag til baghovedet, og at hendes håndled er \n" +
                    "skåret over. Det største mysterium er at da det blev opdaget var hendes hoveddør \n" +
                    "låst. Af naboer er den gamle dame der, som altid. Tamara, veninden, skulle nå at \n" +
                    "komme hjem inden politiet kommer tilbage. Nu vel, held og lykke, jeg ringer igen \n" +
                    "for at høre hvad du har fundet ud af.”";

        PlayerController.firstPersonController.enabled = false;
        audioSource = gameObject.AddComponent<AudioSource>();
        phone = (AudioClip)Resources.Load("Sounds/phoneRing");
        audioSource.clip = phone;
        audioSource.volume = 0.3f;
        trykE = GameObject.FindGameObjectWithTag("TrykE");
        trykE.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, trykAlpha);
        autoScroll = 0;
        audioSource.Play();
    }
    private int autoScroll;

    void Update()
    {

        // autoScroll works as a one-shot switch. It goes from 0 to 1 once the clip has played, the
        // next check raises it to 2 in the same frame and starts ShowText, and at 2 neither check
        // fires again, so the coroutine starts exactly once.
        if (counter >= phone.length && autoScroll < 2)
        {
            autoScroll++;
        }

        if (autoScroll == 1)
        {
            autoScroll++;
            StartCoroutine(ShowText());
        }

        // ShowText's last step shows Substring(0, Length - 1), one character short of fullText, so
        // the + 1 lets this fire on that final step; with 500 characters it fires when 499 are
        // shown.
        if (this.GetComponent<Text>().text.Length + 1 >= fullText.Length)
        {
            // The prompt image alpha rises by 1.2 per second, reaching 1 after about 0.83 seconds.
            trykAlpha = trykAlpha + 1.2f * Time.deltaTime;
            trykCounter = true;
            if (Input.GetKeyDown(KeyCode.E))
            {
                fadeCounter = true;
                PlayerController.firstPersonController.enabled = true;
                GameManager.zoneManager.SetSilence(false);
            }
        }

        if (fadeCounter == true)
        {

            GetComponentInParent<CanvasGroup>().alpha -= Time.deltaTime;
        }

        if (GetComponentInParent<CanvasGroup>().alpha <= 0.0f)
        {
            Destroy(transform.parent.gameObject);
        }

        if (trykCounter == true)
        {

            trykE.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, trykAlpha);
        }


        counter += Time.deltaTime;

    }

    IEnumerator ShowText()
    {


        for (int i = 0; i < fullText.Length; i++)
        {

            currentText = fullText.Substring(0, i);
            this.GetComponent<Text>().text = currentText;

            // Each character waits 0.02 seconds, and text ending in a full stop adds 0.5 seconds.
            // For example, 20 characters containing two stops take about 0.4 + 1.0 = 1.4 seconds.
            if (currentText.EndsWith("."))
                yield return new WaitForSeconds(0.5f);

            yield return new WaitForSeconds(0.02f);

        }

    }


}
