using UnityEngine;

/// <summary>
/// Pairs the text the player sees with the index of the item it leads to; 0 is the exit item.
/// </summary>
public class DialogueResponse {

	private string responseText;            // Svaret sendt fra spilleren
	private int responseTarget;				// Index på hvilken besked som skal sent til npcen. Bruges også ifm. endDialog.

	public DialogueResponse (string responseText, int responseTarget) {
		this.responseText = responseText;
		this.responseTarget = responseTarget;
	}

    // Indlæser responsen som skal sendes til npcen
    public string GetResponseText() {
		return responseText;
	}

    // Indlæser index der skal bruges til at sende en besked til npcen
	public int GetResponseTarget() {
		return responseTarget;
	}
}
