/*
 * Waits until the player is in none of the Johanna, Johanna toilet and hallway zones. It then
 * closes and locks the assigned door and removes itself, so this happens only once.
 */
using UnityEngine;

public class JohannaObserver : MonoBehaviour
{
    public DoorInteraction doorInteraction;

    void Start()
    {

    }

    void Update()
    {
        if (!GameManager.zoneManager.GetZone(ZoneManager.Zone.Johanna) && !GameManager.zoneManager.GetZone(ZoneManager.Zone.JohannaToilet) && !GameManager.zoneManager.GetZone(ZoneManager.Zone.Hallway))
        {
            doorInteraction.CloseDoor();

            doorInteraction.LockDoor();

            Destroy(this);
        }
    }
}
