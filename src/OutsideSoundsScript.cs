/*
 * Fades a looping waves track and a wind track in and out depending on where the player is. Start
 * loads both clips, then creates one 3D source per clip that starts at volume zero. Update moves
 * every source's volume up or down by the frame time, clamped to 0..1. Entering or leaving this
 * object's trigger flips volumePositive, which decides whether the zone and balcony-door checks
 * may raise the volume or whether everything fades out.
 */
using UnityEngine;

public class OutsideSoundsScript : MonoBehaviour
{

    private AudioSource[] aSources;
    private AudioClip[] aClips;

    /// <summary>
    /// Starts true, and every Player trigger enter and every exit flips it. It is a toggle rather
    /// than a set, so its meaning depends on enter and exit events alternating.
    /// </summary>
    private bool volumePositive;
    // Use this for initialization
    void Start()
    {

        // The clips must exist before CreateNewAudioSources runs, because that method sizes the
        // source array from aClips.Length.
        CreateAudioClips();
        CreateNewAudioSources();
        volumePositive = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (volumePositive)
        {
            // While sound is allowed, Outside always fades in. In the Victoria or Tamara zone the
            // sound fades in only while that apartment's balcony door is open, and fades out
            // otherwise. In any other zone the volume is left where it is.
            if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Outside))
            {
                ChangeVolume(Time.deltaTime);
            }

            else if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Victoria))
            {
                if (GameManager.altanDoorVictoria.GetOpen())
                {

                    ChangeVolume(Time.deltaTime);
                }

                else
                {
                    ChangeVolume(-Time.deltaTime);
                }
            }

            else if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Tamara))
            {
                if (GameManager.altanDoorTamara.GetOpen())
                {

                    ChangeVolume(Time.deltaTime);
                }

                else
                {
                    ChangeVolume(-Time.deltaTime);
                }
            }
        }

        else
        {
            ChangeVolume(-Time.deltaTime);
        }
    }

    private void CreateNewAudioSources()
    {
        // One source per clip, so adding a clip also needs a matching case in
        // SetAudioSourceSettings.
        aSources = new AudioSource[aClips.Length];

        for (int i = 0; i < aSources.Length; i++)
        {
            aSources[i] = gameObject.AddComponent<AudioSource>();
            SetAudioSourceSettings(aSources[i], i);
            aSources[i].clip = aClips[i];
            aSources[i].Play();
        }
    }

    private void CreateAudioClips()
    {
        aClips = new AudioClip[2]
        {
            (AudioClip)Resources.Load("Sounds/Waves"),
            (AudioClip)Resources.Load("Sounds/Wind")
        };
    }

    /// <summary>
    /// Index numbers with no case get no settings and keep the AudioSource defaults. Both current
    /// cases set looping, volume 0, fully 3D, a range of 2000 and linear rolloff.
    /// </summary>
    private void SetAudioSourceSettings(AudioSource aSource, int AudioSourceNumber)
    {


        switch (AudioSourceNumber)
        {
            case 0:
                ChangeAudioSourceSettings(aSource, true, 0, 1, 2000, AudioRolloffMode.Linear);
                break;
            case 1:
                ChangeAudioSourceSettings(aSource, true, 0, 1, 2000, AudioRolloffMode.Linear);
                break;
        }
    }

    private void ChangeAudioSourceSettings(AudioSource aSource, bool loop, float volume, int threeDSettings, float range, AudioRolloffMode rollOff)
    {
        aSource.loop = loop;
        aSource.volume = volume;
        aSource.spatialBlend = threeDSettings;
        aSource.maxDistance = range;
        aSource.rolloffMode = rollOff;
    }

    private void ChangeVolume(float direction)
    {
        // Direction is a signed per-frame step, so a full fade from 0 to 1 takes about one second.
        // For example, volume 0.98 plus a 0.05 step gives 1.03, which is clamped to 1.
        for (int i = 0; i < aSources.Length; i++)
        {
            aSources[i].volume += direction;

            if(aSources[i].volume < 0)
            {
                aSources[i].volume = 0;
            } else if(aSources[i].volume >1) {
                aSources[i].volume = 1;
            }
        }
    }

    private void VolumeDirection()
    {
        volumePositive = !volumePositive;
    }

    /// <summary>
    /// Only colliders tagged Player toggle the fade direction, and both entering and exiting toggle
    /// it.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            VolumeDirection();
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            VolumeDirection();

        }
    }
}
