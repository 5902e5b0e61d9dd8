/*
 * Plays a toilet flush on use and, only while it is playing, sets its volume each frame from the
 * player's zone. Presses during a flush are ignored, so a flush always plays to its end.
 */
using UnityEngine;

public class ToiletFlushTamara : MonoBehaviour, IInteractable
{
    private AudioSource aSource;

    private RaycastHit whatIHit;

    // Use this for initialization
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
        // Being in Tamara's zone and her toilet zone gives volume 1, and Tamara's zone alone gives
        // 0.5. Every other case, including the toilet zone without the Tamara zone, gives 0.
        if (GameManager.zoneManager.GetZone(ZoneManager.Zone.Tamara))
        {
            if (GameManager.zoneManager.GetZone(ZoneManager.Zone.TamaraToilet))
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
