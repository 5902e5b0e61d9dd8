/*
 * Sets up two 3D sound sources, a working clip and a light-switch clip, on the scene object named
 * obj_ap2_kaffemaskine. Other code starts them through StartSound and StartSwitchSound. Every
 * frame both are muted unless the player is in the Johanna zone and not in the Johanna toilet
 * zone. The controller can also enable this object's collider.
 */
using UnityEngine;

public class JohannaController : MonoBehaviour
{
    AudioSource aSource;
    AudioClip aClip;

    AudioSource aSourceSwitch;
    AudioClip aClipSwitch;
    GameObject coffeeBrewer;

    void Start()
    {
        coffeeBrewer = GameObject.Find("obj_ap2_kaffemaskine");


        aClip = (AudioClip)Resources.Load("Sounds/JohannaWorking");
        aClipSwitch = (AudioClip)Resources.Load("Sounds/LightSwitch");

        aSource = coffeeBrewer.AddComponent<AudioSource>();
        aSource.clip = aClip;
        // Fully 3D with linear fall-off, so the sound fades to silence at 10 units away.
        aSource.spatialBlend = 1;
        aSource.rolloffMode = AudioRolloffMode.Linear;
        aSource.maxDistance = 10f;

        aSourceSwitch = coffeeBrewer.AddComponent<AudioSource>();
        aSourceSwitch.clip = aClipSwitch;
        aSourceSwitch.spatialBlend = 1;
        aSourceSwitch.rolloffMode = AudioRolloffMode.Linear;
        aSourceSwitch.maxDistance = 10f;
    }

    void Update()
    {
        // Volume is recomputed every frame, so a clip started while muted becomes audible partway
        // through once the player enters the zone.
        if (!GameManager.zoneManager.GetZone(ZoneManager.Zone.Johanna) || GameManager.zoneManager.GetZone(ZoneManager.Zone.JohannaToilet))
        {
            aSource.volume = 0;
            aSourceSwitch.volume = 0;
        }
        else
        {
            aSource.volume = 1;
            aSourceSwitch.volume = 1;
        }
    }

    public void StartSwitchSound()
    {
        aSourceSwitch.Play();
    }

    public void StartSound()
    {
        aSource.Play();
    }

    public void ActivateCollider()
    {
        this.gameObject.GetComponent<Collider>().enabled = true;
    }
}
