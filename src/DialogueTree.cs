using UnityEngine;

/// <summary>
/// Holds items by index; the index given to AddDialogueItem is the one responses use as their
/// target.
/// </summary>
public class DialogueTree {

    private string dialogueName;            // Navn på dialogTreet, anvendes i gui.
    private DialogueItem[] dialogueItems;   // DialogueItems, til indsættelse i sceneobjektet, afhængig af hvilket dialogtree der sendes med.

    public DialogueTree (string dialogueName, int numberOfItems) {
        this.dialogueName = dialogueName;
        dialogueItems = new DialogueItem[numberOfItems];
    }

    public void AddDialogueItem (int dialogueItemNumber, string message, string[] responseText, int[] responseTarget) {
        // The response count comes from responseText; responseTarget needs at least that many
        // entries.
        dialogueItems [dialogueItemNumber] = new DialogueItem (message, responseText.Length);
        for (int i = 0; i < responseText.Length; i++) {
            dialogueItems [dialogueItemNumber].AddResponse (i, responseText[i], responseTarget[i]);
        }
    }

	// Henter navn på dialogen, anvendes i gui.
	public string GetDialogueName () {
		return dialogueName;
	}

    // Indlæser instans af dialogitem til afvikling i dialogcontroller.
	public DialogueItem GetDialogueItem (int dialogueItemNumber) {
		// A slot that was never filled returns null, so the caller fails on it.
		return dialogueItems[dialogueItemNumber];
	}
}
