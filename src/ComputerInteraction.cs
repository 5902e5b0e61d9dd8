/*
 * Turns a computer into a login terminal. Start reads the apartment digit from the object name,
 * finds the login field under the screen and attaches a disabled ComputerKeyboardInput holding
 * that apartment's password. Interact freezes player movement and raycasting, enables typing,
 * shows an Escape hint and aims the second camera at the screen. Pressing Escape while typing runs
 * End, which reverses those steps.
 */
using UnityEngine;

public class ComputerInteraction : MonoBehaviour, IInteractable
{
    private GameObject computerScreen;
     
    private GameObject pressEscToStop;
    
    private ComputerKeyboardInput computerKeyboardInput;

    private char apartmentNumber;

	void Start ()
    {
        computerScreen = gameObject.transform.Find(gameObject.name + "Screen").gameObject;
        // Index 6 is the character after "obj_ap", so "obj_ap1_Computer" gives '1'; the lookups
        // below depend on this naming.
        apartmentNumber = gameObject.name[6];

        string processedObjectToFind = "obj_ap" + apartmentNumber + "_ComputerInteractionComponents/obj_ap" + apartmentNumber + "_ComputerCanvas/obj_ap" + apartmentNumber + "_loginScreen/obj_ap" + apartmentNumber + "_loginInputField";

        computerKeyboardInput = computerScreen.transform.Find(processedObjectToFind).gameObject.AddComponent<ComputerKeyboardInput>();
        computerKeyboardInput.computerInteractionParent = this;
        // Typing stays disabled until Interact, so keystrokes are ignored while the player walks
        // around.
        computerKeyboardInput.enabled = false;

        if (apartmentNumber.ToString() == "1")
        {
            computerKeyboardInput.correctPassword = "MITSY";
        }
        else
        {
            computerKeyboardInput.correctPassword = "JOACHIM";
        }
    }

    void Update()
    {
        // Checking enabled keeps Escape from ending a session that was never started.
        if (Input.GetKeyDown(KeyCode.Escape) && computerKeyboardInput.enabled)
        {
            End();
        }
    }

    private void End()
    {
        PlayerController.secondCameraController.AddSecondCamera(PlayerController.playerLocation.position, PlayerController.playerLocation.forward);
        computerKeyboardInput.enabled = false;
        PlayerController.SetRaycasting(true);
        PlayerController.firstPersonController.enabled = true;
        Destroy(pressEscToStop);
    }

    public void Interact()
    {
        Transform computerInteractionComponents = computerScreen.transform.Find("obj_ap" + apartmentNumber + "_ComputerInteractionComponents");

        PlayerController.firstPersonController.enabled = false;
        computerKeyboardInput.enabled = true;
        PlayerController.SetRaycasting(false);

        pressEscToStop = Instantiate(Resources.Load("CanvasForPressEscToStop")) as GameObject;

        // Apartment 1 places the camera one unit along z from the components, while the others
        // place it one unit back along x. In both cases it looks along the components' forward
        // axis.
        if (apartmentNumber.ToString() == "1")
        {
            PlayerController.secondCameraController.AddSecondCamera(new Vector3(computerInteractionComponents.position.x, computerInteractionComponents.position.y, computerInteractionComponents.position.z + 1), computerInteractionComponents.forward);
        }
        else
        {
            PlayerController.secondCameraController.AddSecondCamera(new Vector3(computerInteractionComponents.position.x - 1, computerInteractionComponents.position.y, computerInteractionComponents.position.z), computerInteractionComponents.forward);
        }
    }
}
