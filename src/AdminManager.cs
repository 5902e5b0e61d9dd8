/*
 * Applies inspector debug settings when the scene wakes, then polls admin hotkeys every frame.
 * Awake may hide the intro and the flashlights, and it pushes SetCurrentTime into
 * GameManager.timeManager, so that static must already be assigned. A key chord pauses or resumes
 * game time, flips the input lock, and opens or closes a field for typing a new time. F1 toggles a
 * help marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdminManager : MonoBehaviour
{
    public bool hideIntro = false;
    private GameObject introObject;

    public bool hideFlashLight = false;
    private GameObject[] flashlights;

    public int SetCurrentTime = 0;

    private GameObject helpDot;

    private GameObject currentTimeInputField;

    private void Awake()
    {
        ChangeIntro();
        ChangeCurrentTime();
        ChangeFlashlight();

        // GameObject.Find only sees active objects, so the marker and the time field are found
        // while still active, and the references are kept for toggling later.
        helpDot = GameObject.Find("HelpDot");
        helpDot.SetActive(false);

        currentTimeInputField = GameObject.Find("CurrentTimeInputField");
        currentTimeInputField.SetActive(false);
    }

    private void ChangeFlashlight()
    {
        if (hideFlashLight)
        {
            // The array is created only when hiding is requested; otherwise it stays null.
            flashlights = new GameObject[2];
            flashlights[0] = GameObject.Find("FlashLight1");
            flashlights[0].SetActive(false);

            flashlights[1] = GameObject.Find("FlashLight2");
            flashlights[1].SetActive(false);
        }
    }

    private void ChangeCurrentTime()
    {
        GameManager.timeManager.SetCurrentTime(SetCurrentTime);
    }

    private void ChangeIntro()
    {
        introObject = GameObject.Find("Intro");

        if (hideIntro == true)
        {
            introObject.SetActive(false);
        }
    }

    private void PausePlayGametime()
    {
        GameManager.timeManager.SetCurrentTimePause(!GameManager.timeManager.GetCurrentTimePause());
    }

    public bool GetHideIntro()
    {
        return hideIntro;
    }

    private void AdminKeys()
    {
        // Hold L and I, then press M. Each such press flips the time pause and the input lock
        // together.
        if (Input.GetKey("l") && Input.GetKey("i") && Input.GetKeyDown("m"))
        {
            Debug.Log("Time to kick ass and chew bubble gum, and I'm all out of gum!");
            

            PausePlayGametime();
            InputController.SetInputLock(!InputController.GetInputLock());

            // A visible field means this press closes it, so the typed value is applied before the
            // field is hidden below. Otherwise the field is filled with the current time and then
            // shown.
            if(currentTimeInputField.activeSelf == true)
            {
                // Empty or non-numeric text leaves the time as it was.
                int typedTime;
                if (System.Int32.TryParse(currentTimeInputField.GetComponent<InputField>().text, out typedTime))
                {
                    GameManager.timeManager.SetCurrentTime(typedTime);
                }
            }
            else
            {
                currentTimeInputField.GetComponent<InputField>().text = GameManager.timeManager.GetCurrentTime().ToString();
                Debug.Log("Inputting " + GameManager.timeManager.GetCurrentTime().ToString());
            }

            currentTimeInputField.SetActive(!currentTimeInputField.activeSelf);
        }

        if (Input.GetKeyDown("f1"))
        {
            helpDot.SetActive(!helpDot.activeSelf);
        }
    }

    void Update()
    {
        AdminKeys();
    }
}
