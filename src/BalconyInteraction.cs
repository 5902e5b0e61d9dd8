/*
 * Each interaction attaches a FollowPath to the player and hands it the parent MovementPath, which
 * starts the walk at once. It also plays a movement sound and flips atTamara.
 */
using UnityEngine;

public class BalconyInteraction : MonoBehaviour, IInteractable
{
    private FollowPath followPath;
    private bool atTamara;

    private AudioSource aSource;

    private void Start()
    {
        aSource = gameObject.AddComponent<AudioSource>();
        aSource.clip = Resources.Load("Sounds/BalconyMovement") as AudioClip;
    }

    public void Interact()
    {
        followPath = PlayerController.firstPersonController.gameObject.AddComponent<FollowPath>();
        followPath.SetMovementPath(transform.GetComponentInParent <MovementPath>());
        atTamara = !atTamara;
        aSource.Play();
    }

    public bool GetAtTamara()
    {
        return atTamara;
    }

    public void DisableInteraction()
    {
        // Removes only this component; the GameObject and its sound source stay.
        Destroy(this);
    }
}
