using UnityEngine;

public class GlobusInteraction : MonoBehaviour, IInteractable
{
    public void Interact()
    {
        // Counts RotationScripts on this object and its children, adding another only while there
        // are three or fewer, so adding stops at four.
        if (GetComponentsInChildren<RotationScript>().Length <= 3)
        {
            gameObject.AddComponent<RotationScript>();
        }        
    }
}
