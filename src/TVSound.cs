/*
 * Simulates a television. Interact switches looping static on or off, plays the matching on or off
 * clip, and turns the screen material white or black. Update sets only the static's volume, from
 * the player's zone.
 */
using UnityEngine;

public class TVSound : MonoBehaviour, IInteractable
{
    private AudioSource[] aSources;
    private AudioClip[] aClips;
    private Material mat;


    // Use this for initialization
    void Start()
    {
        // Renderer.materials returns per-renderer copies whose names carry the " (Instance)"
        // suffix. If no name matches, mat stays null.
        foreach(Material m in GetComponent<Renderer>().materials)
        {
            if(m.name == "mat_ap2_tvScreen (Instance)")
            {
                mat = m;
            }
        }

        aClips = new AudioClip[3]
         {
            Resources.Load("Sounds/TVStatic") as AudioClip,
            Resources.Load("Sounds/TVOn") as AudioClip,
            Resources.Load("Sounds/TVOff") as AudioClip

         };

        // Indices follow aClips: 0 is static, 1 is switch-on and 2 is switch-off. Only the static
        // loops.
        aSources = new AudioSource[aClips.Length];

        for(int i = 0; i < aSources.Length; i++)
        {
            aSources[i] = gameObject.AddComponent<AudioSource>();
            aSources[i].clip = aClips[i];
            aSources[i].spatialBlend = 1;
            aSources[i].rolloffMode = AudioRolloffMode.Linear;
            aSources[i].maxDistance = 10;
        }

        aSources[0].loop = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(GameManager.zoneManager.GetZone(ZoneManager.Zone.Johanna))
        {
            aSources[0].volume = 1;
        } else if(GameManager.zoneManager.GetZone(ZoneManager.Zone.JohannaToilet))
        {
            aSources[0].volume = 0.5f;
        } else
        {
            aSources[0].volume = 0;
        }
    }

    public void Interact()
    {
        // Whether the static is playing is the TV's on/off state.
        if(aSources[0].isPlaying)
        {
            aSources[0].Stop();
            aSources[2].Play();
            mat.color = Color.black;
        } else
        {
            mat.color = Color.white;
            aSources[0].Play();
            aSources[1].Play();
        }
    }
}
