/*
 * Plays a toilet flush when used, and while it plays sets its volume each frame from the player's
 * zone. Interact ignores presses during a flush, so flushes never overlap.
 */
using UnityEngine;

public class ToiletFlushJohanna : MonoBehaviour, IInteractable
{
    private AudioSource aSource;

    private RaycastHit whatIHit;

    private void Awake()
    {
        aSource = gameObject.AddComponent<AudioSource>();
        aSource.clip = (AudioClip)Resources.Load("Sounds/ToiletFlush");

        aSource.spatialBlend = 1;
        aSource.loop = false;
        aSource.maxDistance = 8;
        aSource.minDistance = 2;
        aSource.rolloffMode = AudioRolloffMode.Linear;

        aSource.playOnAwake = false;        
    }
    // Update is called once per frame
    void Update()
    {
        if (aSource.isPlaying)
        {
            CheckZones();
        }
    }

    private void CheckZones()
    {
        // The toilet test is nested inside the Johanna test. Being in both zones gives full
        // volume, Johanna alone gives half, and the toilet zone without the Johanna zone gives
        // silence.
        if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Johanna))
        {
            if (GameManager.zoneManager.GetZone(ZoneManager.Zone.JohannaToilet))
            {
                ChangeVolume(1);
            }

            else
            {
                ChangeVolume(0.5f);
            }
        }

        else
        {
            ChangeVolume(0);
        }
    }

    private void ChangeVolume(float newVolume)
    {
        aSource.volume = newVolume;
    }

    public void Interact()
    {
        if (aSource.isPlaying == false)
        {
            aSource.Play();
        }
        

    }
}
