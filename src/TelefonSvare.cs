/*
 * Shows an answering-machine message as text that types itself out, and keeps the object's forward
 * axis on the line from the player to it. Start orients the object and starts the ShowText
 * coroutine, and Update counts lifetime and re-orients each frame. After ten seconds the object
 * removes itself along with the second camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TelefonSvare : MonoBehaviour
{
    private string currentText = string.Empty;
    private string fullText;
    private float timeAlive;
    private int autoScroll;

    public float delay = 0.1f;

    public Camera secondCamera;

    private void Start()
    {
        Vector3 direction = transform.position - PlayerController.playerLocation.position;
        transform.forward = direction;
        fullText = "“Hej Tamara, har du ikke lyst til at komme forbi. Jeg har virkelig brug for en at snakke med, det er Joachim, han har været sammen med en anden”";

        StartCoroutine(ShowText());
    }

    private void Update()
    {
        timeAlive += Time.deltaTime;

        Vector3 direction = transform.position - PlayerController.playerLocation.position;
        transform.forward = direction;

        if (timeAlive > 10)
        {
            End();
        }
    }

    IEnumerator ShowText()
    {
        // The loop runs to i == Length so that the last step shows the whole text. Each character
        // waits at least 0.01 seconds, plus an extra half second after a prefix that ends in a
        // period.
        for (int i = 0; i <= fullText.Length; i++)
        {
            currentText = fullText.Substring(0, i);
            transform.GetComponentInChildren<Text>().text = currentText;

            if (currentText.EndsWith("."))
            {
                yield return new WaitForSeconds(0.5f);
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    private void End()
    {

        // secondCamera is assigned from outside and must be set before ten seconds pass.
        // Deactivating the object also stops the typing coroutine.
        Destroy(secondCamera.gameObject);

        gameObject.SetActive(false);
        Destroy(this);


    }
}
