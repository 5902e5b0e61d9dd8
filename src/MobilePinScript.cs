/*
 * Reads a four-digit phone PIN from the number row or keypad and shows the SMS screen on success.
 * Start finds four mark objects, the wrong-PIN text and the SMS screen and hides them. Each frame
 * Update either records newly pressed digits, lighting one mark per digit, or checks the PIN once
 * four digits are in. A wrong PIN clears the marks and shows the error text, which the next digit
 * hides again. A right PIN removes this script so input stops.
 */
using UnityEngine;

public class MobilePinScript : MonoBehaviour
{
    GameObject[] pinMarks;
    KeyCode[] pressedCode;
    KeyCode[] correctCode;
    KeyCode[] acceptedKeys;
    int currentMark;
    GameObject wrongPin;

    GameObject smsScreen;

    // Use this for initialization
    void Start()
    {
        pinMarks = new GameObject[4];
        pressedCode = new KeyCode[4];

        // Entries 0 to 3 are number-row keys and entries 4 to 7 the keypad keys of the same
        // digits, so VictoryCheck accepts either form at each position.
        correctCode = new KeyCode[] {
        KeyCode.Alpha0, KeyCode.Alpha6, KeyCode.Alpha0, KeyCode.Alpha6,
        KeyCode.Keypad0, KeyCode.Keypad6, KeyCode.Keypad0, KeyCode.Keypad6
        };

        acceptedKeys = new KeyCode[] {
        KeyCode.Alpha0, KeyCode.Keypad0, KeyCode.Alpha1, KeyCode.Keypad1,
        KeyCode.Alpha2, KeyCode.Keypad2, KeyCode.Alpha3, KeyCode.Keypad3,
        KeyCode.Alpha4, KeyCode.Keypad4, KeyCode.Alpha5, KeyCode.Keypad5,
        KeyCode.Alpha6, KeyCode.Keypad6, KeyCode.Alpha7, KeyCode.Keypad7,
        KeyCode.Alpha8, KeyCode.Keypad8, KeyCode.Alpha9, KeyCode.Keypad9 };
   
        wrongPin = transform.Find("Text_WrongPin").gameObject;

        smsScreen = transform.parent.Find("Picture_SMSScreen").gameObject;

        smsScreen.SetActive(false);
        wrongPin.SetActive(false);

        for (int i = 0; i < pinMarks.Length; i++)
        {
            pinMarks[i] = transform.Find("Mark_MobilePin" + (i + 1)).gameObject;
            pinMarks[i].SetActive(false);
        }
    }

    void Update()
    {
        // The check runs on the frame after the fourth digit is added, not on the same frame.
        if(currentMark == pressedCode.Length)
        {
            if(VictoryCheck())
                GainedEntrance();
            else
                FailedEntrance();
        }
        else
            CheckKeyPress();
    }

    void FailedEntrance()
    {
        ResetMarkCounter();
        wrongPin.SetActive(true);
    }

    void GainedEntrance()
    {
        smsScreen.SetActive(true);
        // Removing the component stops Update, so no further digits are read.
        Destroy(this);
    }

    bool VictoryCheck()
    {
        for (int i = 0; i < pressedCode.Length; i++)
        {
            // Example: position 1 passes if the key is correctCode[1] or correctCode[5], its
            // keypad twin.
            if (!(pressedCode[i] == correctCode[i] || pressedCode[i] == correctCode[i + 4]))
                return false;
        }
        return true;
    }

    void CheckKeyPress()
    {
        // Scans every KeyCode each frame, so several digits pressed in one frame are all added,
        // up to the fourth.
        foreach (KeyCode vKey in System.Enum.GetValues(typeof(KeyCode)))
        {
            if (Input.GetKeyDown(vKey) && AcceptedKey(vKey) && currentMark < pressedCode.Length)
                AddMark(vKey);
        }
    }

    bool AcceptedKey(KeyCode vKey)
    {
        for (int i = 0; i < acceptedKeys.Length; i++)
        {
            if (vKey == acceptedKeys[i])
                return true;
        }
        return false;
    }

    void ResetMarkCounter()
    {
        for (int i = 0; i < currentMark; i++)
        {
            pinMarks[i].SetActive(false);
            // Stale digits are overwritten; AddMark writes all four again before the next check.
            pressedCode[i] = KeyCode.Keypad9;
        }
        currentMark = 0;
    }

    void AddMark(KeyCode vKey)
    {
        wrongPin.SetActive(false);

        // Index stays below 4 because CheckKeyPress adds no digit once currentMark reaches 4.
        pinMarks[currentMark].SetActive(true);
        pressedCode[currentMark] = vKey;
        currentMark++;
    }
}
