using UnityEngine;
using UnityEngine.UI;

public class DialogueController : MonoBehaviour {

	private GameObject dialogueGUI;
	private GameObject[] responseComponent;

	private JohannaController johannaController;

	private Text title;
	private Text messageText;
	private Text[] responsesText; 

	private DialogueTree currentDialogueTree;
	private int currentDialogueItem; // Tracker hvilket dialogItem vi er på

	// Tildeler dialogGui til objektet og finder text referencer i prefab inden hiding.
	public void Awake () {
		dialogueGUI = gameObject.transform.FindChild("DialogueGUI").gameObject;
		// The GUI has exactly three response slots, so every dialogue item must have at most three
		// responses to stay inside these arrays.
		responseComponent = new GameObject[3];
		responseComponent[0] = dialogueGUI.transform.FindChild("Response1").gameObject;
		responseComponent[1] = dialogueGUI.transform.FindChild("Response2").gameObject;
		responseComponent[2] = dialogueGUI.transform.FindChild("Response3").gameObject;
		title = dialogueGUI.transform.FindChild("Title").gameObject.GetComponent<Text>();
		messageText = dialogueGUI.transform.FindChild("MessageText").gameObject.GetComponent<Text>();
		responsesText = new Text[3];
		responsesText[0]= responseComponent[0].transform.FindChild("Response1Text").GetComponent<Text>();
		responsesText[1] = responseComponent[1].transform.FindChild("Response2Text").GetComponent<Text>();
		responsesText[2] = responseComponent[2].transform.FindChild("Response3Text").GetComponent<Text>();

		HideDialogue(); // Gemmer dialog i scenen.

		// Requires an object named "Johanna" in the scene; the Johanna sound and collider
		// callbacks below use this cached controller.
		johannaController = GameObject.Find("Johanna").GetComponent<JohannaController>();
	}

	private void SetCurrentDialogueTree(DialogueTree currentDialogueTree) {
		this.currentDialogueTree = currentDialogueTree;
	}

	// Initiere en dialog igennem start på en samtale til indhentet dialogtree
	public void InitiateDialogue (DialogueTree dialogueTree) {

		InputController.SetInputLock (true);
		currentDialogueItem = 1; // 1 fordi index 0 er afslutningen
		currentDialogueTree = dialogueTree;

		ShowDialogue ();
		UpdateDialogueItemDisplay ();
		DisplayDialogueName (dialogueTree.GetDialogueName ());
	}

	// Sender respons til selve dialogTree
	public void ResponseChoice (int response) {
		// Follows the chosen response to its target item. For example, choosing response 1 in an
		// item whose targets are {2, 3, 4} moves to item 3, and a target of 0 leads to the marker
		// item.
		currentDialogueItem = currentDialogueTree.GetDialogueItem (currentDialogueItem).GetResponse (response).GetResponseTarget();
		UpdateDialogueItemDisplay ();
	}

	private void UpdateDialogueItemDisplay () {
		// Dialogen afslutter hvis dialogbeskeden er /*END
		if (currentDialogueTree.GetDialogueItem (currentDialogueItem).GetMessage () == "/*END") {
			End ();
			InputController.SetInputLock (false);
            if (currentDialogueTree.GetDialogueName() == "Johanna") {
                JohannaAnimation();
                JohannaCloseDoor();
            } else if (currentDialogueTree.GetDialogueName() == "Tamara") {
                if (GameObject.Find("obj_ap4_frontdoorAp3").GetComponent<DoorInteraction>().GetOpen()) {
                    TamaraCloseDoor();
                    
                }
                GameManager.timeManager.TamaraReturn();
                
            }
        }

		// Dialogen spawner animationen på den brudte scene, hvis beskeden er /*ENTRE
		if (currentDialogueTree.GetDialogueItem (currentDialogueItem).GetMessage () == "/*ENTRE") {
			End ();
			InputController.SetInputLock (false);
            if (currentDialogueTree.GetDialogueName() == "Johanna")
            {
                JohannaAnimation();
            }
		} 

		else {
			messageText.text = currentDialogueTree.GetDialogueItem (currentDialogueItem).GetMessage ();

			// All slots are hidden first so that slots from an item with more responses do not
			// stay visible; going from three responses to one leaves only slot 0 active.
			for (int i = 0; i < responseComponent.Length; i++) {
				responseComponent [i].SetActive (false);
			}

			for (int i = 0; i < currentDialogueTree.GetDialogueItem (currentDialogueItem).GetNumberOfResponses (); i++) {
				responseComponent [i].SetActive (true);
				responsesText [i].text = currentDialogueTree.GetDialogueItem (currentDialogueItem).GetResponse (i).GetResponseText ();
			}
		}
	}
    void JohannaCloseDoor()
    {
        GameObject.Find("obj_ap4_frontdoorAp2").GetComponent<DoorInteraction>().CloseDoor();
        GameObject.Find("obj_ap4_frontdoorAp2").GetComponent<DoorInteraction>().LockDoor();
    }

	void TamaraCloseDoor() {

		// The door closes 0.8 seconds after the animation call. Invoke finds the method by its
		// name string, so renaming TamaraWaitCloseDoor stops the call.
		Invoke ("TamaraWaitCloseDoor", 0.8f); // Kan ikke sige hvorfor, men delay på lyd og animation er angiveligt en god ide.
		GameManager.animManager.Tamara();

	}

	void TamaraWaitCloseDoor() {
		GameObject.Find("obj_ap4_frontdoorAp3").GetComponent<DoorInteraction>().CloseDoor();
	}

    void JohannaAnimation()
    {
        GameObject.Find("Johanna").GetComponent<Animator>().SetTrigger("Transition");
        // The sound starts now, the switch sound 8 seconds later and the collider 10.5 seconds
        // later, all through name-based Invoke.
        Invoke("JohannaActivateCollider", 10.5f);
        Invoke("JohannaStartSoundSwitch", 8.0f);
        JohannaStartSound();
    }

    void JohannaActivateCollider()
    {
        johannaController.ActivateCollider();
    }

    void JohannaStartSound() {
        johannaController.StartSound();
    }

	void JohannaStartSoundSwitch() {
		johannaController.StartSwitchSound();
	}

	// Afslutter dialogen og frigiver raycasting og kameraet til spilleren.
	void End () {
		HideDialogue ();
		PlayerController.SetRaycasting (true);
		// Every ending adds a second camera at the player's current position and facing.
		PlayerController.secondCameraController.AddSecondCamera (PlayerController.playerLocation.position, PlayerController.playerLocation.forward);
	}

	private void ShowDialogue () {
		dialogueGUI.SetActive (true);
	}

	private void HideDialogue () {
		dialogueGUI.SetActive (false);
	}

	private void DisplayDialogueName (string name) {
		title.text = name;
	}
}
