using UnityEngine;

/// <summary>
/// One NPC line with a fixed number of response slots; every slot must be filled through
/// AddResponse before it is read.
/// </summary>
public class DialogueItem {

	// Omkring message der transporteres igennem det der siges. ResponseText fra brugeren transporteres igennem responses + responsTarget.
	private string message;                             // Den dialog der skal læses fra npcen
	private int numberOfResponses;                      // Klargør indlæsningen af response[responseNumber]
	private DialogueResponse[] dialogueResponses;       // Arrayet med alle de forskellige dialogbeskeder den kan sende.

	public DialogueItem (string message, int numberOfResponses) {
		this.message = message;
		this.numberOfResponses = numberOfResponses;
		dialogueResponses = new DialogueResponse[numberOfResponses];
	}
	/// <summary>
	/// responseNumber must be below numberOfResponses or the array index throws.
	/// </summary>
	public void AddResponse(int responseNumber, string responseText, int responseTarget) {
		dialogueResponses[responseNumber] = new DialogueResponse (responseText, responseTarget);
	}

	// Indlæser en besked til npcen.
	public string GetMessage () {
		return message;
	}

	// Indlæser en eller flere svar til npcen.
	public DialogueResponse GetResponse(int responseNumber) {
		return dialogueResponses[responseNumber];
	}
	public int GetNumberOfResponses () {
		return numberOfResponses;
	}
}
