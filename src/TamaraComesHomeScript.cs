/*
 * Holds a balcony door reference passed in through SetReferences; Start and Update do nothing.
 */
using UnityEngine;

public class TamaraComesHomeScript : MonoBehaviour
{

    private DoorInteraction tamaraAltanDoor;

    public void SetReferences(DoorInteraction altanDoor) 
    {
        tamaraAltanDoor = altanDoor;
    }

    private void Start()
    {

    }

    private void Update()
    {

    }
}
