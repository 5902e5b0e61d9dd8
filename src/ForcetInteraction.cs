/*
 * Toggles a water particle effect and a looping 3D water sound together. While water runs, Update
 * casts a ray from the tap toward the player each frame. The sound is muted unless the first thing
 * hit within 5 units is tagged Player. If nothing is hit, the volume stays as it was.
 */
using UnityEngine;

public class ForcetInteraction : MonoBehaviour, IInteractable
{
    private ParticleSystem vand;

    private AudioSource aSource;

    void Awake ()
    {
        vand = GetComponent<ParticleSystem>();
        aSource = gameObject.AddComponent<AudioSource>();
        aSource.clip = Resources.Load("Sounds/WaterFlow") as AudioClip;
        aSource.spatialBlend = 1;
        aSource.loop = true;
        aSource.maxDistance = 5;
        aSource.minDistance = 1;
        aSource.rolloffMode = AudioRolloffMode.Linear;
        // Starts dry, so the first Interact turns the water on.
        vand.Stop();
    }

    private RaycastHit whatIHit;

    void Update()
    {
        if (vand.isPlaying == true)
        {
            RaycastingOne();
        }
    }

    private void RaycastingOne()
    {
        if (Physics.Raycast(transform.position, PlayerController.playerLocation.position - transform.position, out whatIHit, 5))
        {
            if (whatIHit.collider.gameObject.tag == "Player")
            {
                aSource.volume = 1;
            }
            else
            {
                aSource.volume = 0;
            }
        }

    


    }

    public void Interact()
    {
        if (vand.isPlaying == true)
        {
            aSource.Stop();
            vand.Stop();
        }
        else
        {
            aSource.Play();
            vand.Play();
        }
    }
}
