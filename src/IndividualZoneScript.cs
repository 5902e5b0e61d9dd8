/*
 * A trigger volume that records whether a Player-tagged collider is inside, set on entry and
 * cleared on exit; GetZone reports it.
 */
using UnityEngine;

public class IndividualZoneScript : MonoBehaviour
{
    private bool playerIsHere;

    public bool GetZone()
    {
        return playerIsHere;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            playerIsHere = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            playerIsHere = false;
        }
    }
}
