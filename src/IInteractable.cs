/*
 * Contract for objects the player can use; Interact performs the object's action.
 */
using UnityEngine;

public interface IInteractable 
{
    void Interact();
}
