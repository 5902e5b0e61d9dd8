/*
 * Plays a looping radio clip whose loudness and muffling follow the player's current zone, and
 * lets the player switch it off and on. Start adds two audio sources and a low-pass filter to this
 * object and starts the loop at zero volume. Update rewrites the volume and the filter every frame
 * from ZoneManager. Interact only flips isOff and plays a click, and Update applies the mute.
 */
using UnityEngine;

public class JohannaRadio : MonoBehaviour, IInteractable
{
    private AudioSource aSource;
    private AudioSource switchSource;

    private AudioLowPassFilter lowPass;

    /// <summary>
    /// Muted flag. Update checks it last, so it overrides whatever volume the zone chain chose,
    /// while the clip keeps playing underneath.
    /// </summary>
    private bool isOff;

    private void Start()
    {

        aSource = gameObject.AddComponent<AudioSource>();
        switchSource = gameObject.AddComponent<AudioSource>();        
        switchSource.clip = (AudioClip)Resources.Load("Sounds/Button");
        switchSource.spatialBlend = 1;     
        switchSource.rolloffMode = AudioRolloffMode.Linear;
        switchSource.maxDistance = 10;
        switchSource.volume = 0.6f;

        lowPass = gameObject.AddComponent<AudioLowPassFilter>();

        aSource.loop = true;
        aSource.clip = (AudioClip)Resources.Load("Sounds/GermanRadioChatter");
        aSource.spatialBlend = 1;
        aSource.rolloffMode = AudioRolloffMode.Linear;
        aSource.maxDistance = 18;
        aSource.volume = 0;

        lowPass.cutoffFrequency = 2000;
        lowPass.enabled = false;

        aSource.Play();

        isOff = false;
    }

    private void Update()
    {
        // The first matching zone wins, so order matters: Johanna is tested before its toilet, and
        // the open-door hallway case before the plain hallway case. If no branch matches, for
        // example while ZoneManager silences everything, the previous volume and filter state stay
        // as they were.
        if(GameManager.zoneManager.GetZone(ZoneManager.Zone.Johanna))
        {
            aSource.volume = 0.2f;
            lowPass.enabled = false;
        }

        else if(GameManager.zoneManager.GetZone(ZoneManager.Zone.JohannaToilet))
        {
            aSource.volume = 0.1f;
            lowPass.enabled = false;
        }

        else if(GameManager.zoneManager.GetZone(ZoneManager.Zone.Tamara) ||
                GameManager.zoneManager.GetZone(ZoneManager.Zone.TamaraToilet) ||
                GameManager.zoneManager.GetZone(ZoneManager.Zone.Victoria))
        {
            aSource.volume = 0;
            lowPass.enabled = true;
        }

        else if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Hallway) && 
                GameObject.Find("obj_ap4_frontdoorAp2").GetComponent<DoorInteraction>().GetOpen())
        {

            // Reached only in the Hallway zone with the front door open. Because &&
            // short-circuits, the by-name door lookup in the condition runs only when the Hallway
            // test has passed.
            aSource.volume = 0.08f;
            lowPass.enabled = false;

        }

        else if(GameManager.zoneManager.GetZone(ZoneManager.Zone.Hallway) ||
                GameManager.zoneManager.GetZone(ZoneManager.Zone.Outside))
        {
            aSource.volume = 0.05f;
            lowPass.enabled = true;
        }

        if(isOff)
        {
            aSource.volume = 0;
        }
    }

    public void Interact()
    {
        if (!isOff)
        {
            isOff = true;
        }
        else
        {
            isOff = false;
        }

        switchSource.Play();
    }


}
