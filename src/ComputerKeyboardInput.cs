using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the typed password from key presses on the login field and shows it there each frame.
/// </summary>
public class ComputerKeyboardInput : MonoBehaviour
{
    public ComputerInteraction computerInteractionParent;

    private InputField inputField;

    private AudioSource aSource;

    string enteredPassword;
    public string correctPassword;

    void Start()
    {
        inputField = GetComponent<InputField>();
        aSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        HandleKeys();
    }

    private void HandleKeys()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // KeyCode names of letters are upper case, so entries are compared upper case; "MISTY"
            // is also accepted.
            if (correctPassword.ToUpper() == enteredPassword || enteredPassword == "MISTY")
            {
                //Here password is correct.
                CorrectPassword();
            }
            else
            {
                //Here password is wrong
                aSource.Play();
            }
        }
        else if (Input.GetKeyDown(KeyCode.Backspace))
        {
            // Guarded because Remove on an empty or null string would throw.
            if (!string.IsNullOrEmpty(enteredPassword))
                enteredPassword = enteredPassword.Remove(enteredPassword.Length - 1);
        }
        else if (Input.GetKeyDown(KeyCode.Space))
        {
            enteredPassword += " ";
        }
        else
        {
            CheckKeyPress();
        }
        // Overwrites the field every frame, so only keys handled here appear in it.
        inputField.text = enteredPassword;
    }

    private void CorrectPassword()
    {
        // The seventh character of the name gives the apartment digit used in the sibling object
        // name.
        char apartmentNumber = gameObject.name[6];

        transform.parent.parent.Find("obj_ap" + apartmentNumber +"_ComputerbaggrundImage").gameObject.SetActive(true);
        gameObject.transform.parent.gameObject.SetActive(false);
    }

    private void End()
    {
        PlayerController.secondCameraController.AddSecondCamera(PlayerController.playerLocation.position, PlayerController.playerLocation.forward);
    }

    private void CheckKeyPress()
    {
        foreach (KeyCode vKey in System.Enum.GetValues(typeof(KeyCode)))
        {                
            // Every KeyCode value is checked each frame, so several keys pressed in one frame are
            // all added.
            if(Input.GetKeyDown(vKey) && IsKeyALetterOrNumber(vKey, true))
            {
                // Appends the enum name, e.g. "A"; digit keys such as "Alpha1" or "Keypad1" append
                // their digit.
                enteredPassword += vKey.ToString().Replace("Alpha", "").Replace("Keypad", "");
            }
        }
    }

    private bool IsKeyALetterOrNumber(KeyCode vKey, bool withNumber)
    {
        //Det findes ingen keycodes for store bogstaver. Her bliver der checket om keycode er lille bogstav eller tal. Dog kan man ikke indtaste det indtastede bogstav med 'Punktum' som f.eks. 'Ë'. Kun tal og bogstaver i engelsk alfabet kan godkendes
        KeyCode[] keyCodeLetters = { KeyCode.A, KeyCode.B, KeyCode.C, KeyCode.D, KeyCode.E, KeyCode.F, KeyCode.G, KeyCode.H, KeyCode.I, KeyCode.J, KeyCode.K, KeyCode.L, KeyCode.M, KeyCode.N, KeyCode.O, KeyCode.P, KeyCode.Q, KeyCode.R,
            KeyCode.S, KeyCode.T, KeyCode.U, KeyCode.V, KeyCode.W, KeyCode.X, KeyCode.Y, KeyCode.Z };

        foreach (KeyCode vKeyToCheck in keyCodeLetters)
        {
            if (vKeyToCheck == vKey)
            {
                return true;
            }
        }

        if (withNumber == true)
        {            
            int inputKeyToInt;
            // Succeeds for the digit keys, whose names are a number after "Alpha" or "Keypad".
            bool result = System.Int32.TryParse(vKey.ToString().Replace("Alpha", "").Replace("Keypad", ""), out inputKeyToInt);

            if (result)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
}
