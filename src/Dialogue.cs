/*
 * Attaches a character's dialogue to an interactable object. Awake builds the trees for the chosen
 * NPC. Each Interact hides the phone UI, may add a second camera, and hands the next unused tree
 * to the DialogueController, falling back to tree 0 once all trees are used.
 */
using UnityEngine;

public class Dialogue : MonoBehaviour, IInteractable {

	private DialogueController dialogueController;

    private DialogueTree[] dialogueTrees;
	/// <summary>
	/// Starts at 1 because tree 0 is the tree repeated after the others. For Johanna's three trees
	/// the talks go 1, 2, then 0 every time after; for Tamara's two trees they go 1, then 0.
	/// </summary>
	private int nextDialogue = 1;
	private int defaultDialogue = 0;
	private string dialogueText;
	private bool johannaSecondrun = false;


    public NPC npcType;

    public enum NPC {Johanna, Tamara};

	public void Awake () {
		dialogueController = GameObject.FindGameObjectWithTag("DialogueController").GetComponent<DialogueController>();

        if (npcType == NPC.Johanna) {
            dialogueTrees = new DialogueJohanna().CreateDialogueTrees();
        }
        else if (npcType == NPC.Tamara)
        {
            dialogueTrees = new DialogueTamara().CreateDialogueTrees();
        }
    }

    public void Interact() {

        PlayerController.raycastingScript.SetRaycasting(false);

        // If statment til at sortere UI fra ift. mobil.
		if (GameManager.playerMobile.GetVisibility()) {
			GameManager.playerMobile.ChangeVisibility();
		}

        // Skipped on the very first interaction, because the flag is only set on the line below.
        if (johannaSecondrun && npcType == NPC.Johanna) {
			PlayerController.secondCameraController.AddSecondCamera(PlayerController.playerLocation.position, PlayerController.playerLocation.forward);
		}

        johannaSecondrun = true;

        if (npcType == NPC.Tamara) {
			
			if (GameManager.timeManager.GetTamaraTimer() < 16) {
				GameManager.timeManager.TamaraInterrupted();
			}

			if (!(PlayerController.secondCameraController.AlreadySecondCamera())) {
				PlayerController.secondCameraController.AddSecondCamera(PlayerController.playerLocation.position, PlayerController.playerLocation.forward);
			}
		} 

		// While input is locked, no dialogue starts and nextDialogue does not advance, though the
		// camera and timer steps above have already run.
		if (!InputController.GetInputLock()) {

            // Bestemmer hvilket dialogTree der tales ud fra.
            if (dialogueTrees.Length > nextDialogue)
            {
                dialogueController.InitiateDialogue(dialogueTrees[nextDialogue]);
                nextDialogue++;
            }
            else {
				dialogueController.InitiateDialogue (dialogueTrees[defaultDialogue]);
			}

		}
	}
}
