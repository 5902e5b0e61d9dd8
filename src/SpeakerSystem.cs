/*
 * Plays looping music that the player toggles with Interact, with its loudness and muffling set
 * each frame from the player's zone. Start configures a music source, a button-click source and a
 * low-pass filter, but does not start the music. Interact pauses or resumes the music and plays
 * the click.
 */
using UnityEngine;

public class SpeakerSystem : MonoBehaviour, IInteractable
{
    private AudioSource aSource;
    private AudioSource switchSource;

    private AudioLowPassFilter lowPass;
    // Use this for initialization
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
        aSource.clip = (AudioClip)Resources.Load("Sounds/Music");
        aSource.spatialBlend = 1;
        aSource.rolloffMode = AudioRolloffMode.Linear;
        aSource.maxDistance = 18;
        aSource.volume = 0;

        lowPass.cutoffFrequency = 2000;
        lowPass.enabled = false;
    }

    
    private void Update()
    {

        // Victoria gets the loud, clear mix, and Tamara or her toilet a quiet, muffled one. Every
        // other case falls to the muffled 0.12 level, including the case where every zone reads
        // false.
        if(GameManager.zoneManager.GetZone(ZoneManager.Zone.Victoria))
        {
            aSource.volume = 0.5f;
            lowPass.enabled = false;
        }

        else if(GameManager.zoneManager.GetZone(ZoneManager.Zone.Tamara) || 
                GameManager.zoneManager.GetZone(ZoneManager.Zone.TamaraToilet))
        {
            aSource.volume = 0.08f;
            lowPass.enabled = true;
        }

        else
        {
            aSource.volume = 0.12f;
            lowPass.enabled = true;
        }

    }

    public void Interact()
    {
        // Pause keeps the playback position, so resuming continues the track instead of restarting
        // it.
        if (aSource.isPlaying)
        {
            aSource.Pause();
        }
        else
        {
            aSource.Play();
        }

        switchSource.Play();
    }

    
}
