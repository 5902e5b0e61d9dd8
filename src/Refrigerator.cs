/*
 * Plays a looping refrigerator hum that is audible only while the player is in the apartment zone
 * that matches this fridge. The seventh character of the object's name picks the apartment. Update
 * silences the hum each frame, then raises it when the zone matches.
 */
using UnityEngine;

public class Refrigerator : MonoBehaviour
{
    private AudioSource aSource;
    private DoorInteraction doorInteraction;

    private void Start()
    {
        aSource = gameObject.AddComponent<AudioSource>();

        aSource.loop = true;
        aSource.clip = (AudioClip)Resources.Load("Sounds/Refrigerator");
        aSource.spatialBlend = 1;
        aSource.rolloffMode = AudioRolloffMode.Linear;
        aSource.maxDistance = 10;
        aSource.volume = 0.5f;

        aSource.Play();

    }

    private void Update()
    {
        // Reset first, so that a name without a matching digit, or a player in another zone,
        // leaves the hum silent. The name needs at least seven characters for the index below.
        aSource.volume = 0;

        // For example, a name whose character at index 6 is '3' ties this fridge to the Tamara
        // zone.
        if (gameObject.name[6].ToString() == "3")
        {
            if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Tamara))
            {
                aSource.volume = 0.5f;
            }
        }

        else if (gameObject.name[6].ToString() == "2")
        {
            if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Johanna))
            {
                aSource.volume = 0.5f;
            }
        }

        else if (gameObject.name[6].ToString() == "1")
        {
            if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Victoria))
            {
                aSource.volume = 0.5f;
            }

        }
    }
}
