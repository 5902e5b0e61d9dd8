/*
 * Interacting with this object ends the game through the shared TimeManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingInteract : MonoBehaviour, IInteractable
{
    public void Interact()
    {
        GameManager.timeManager.GameOver();        
    }
}
