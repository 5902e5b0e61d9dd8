using UnityEngine;


/// <summary>
/// The lock state and the first-person controller change together: locked means the cursor is free
/// and movement is off.
/// </summary>
public static class InputController {

	// Låser diverse input ifm. samtale med NPC (for eksempel skal der ikke skydes når man taler med Johanna)
	private static bool inputLock = false;

	public static void SetInputLock (bool value) {
		inputLock = value;

		PlayerController.firstPersonController.GetMouseLook ().SetCursorLock (!value);
		PlayerController.firstPersonController.enabled = !value;
	}

	public static bool GetInputLock () {
		return inputLock;
	}
}
