/*
 * Publishes scene-wide managers and two specific doors as static fields, so any script can reach
 * them through GameManager. Awake fills them from named children, its own AdminManager and objects
 * found by name in the scene. Until Awake has run they are null, and the named scene objects must
 * be active for GameObject.Find to see them.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static ZoneManager zoneManager;
    public static TimeManager timeManager;
    public static AdminManager adminManager;
    public static AnimationManager animManager;
    public static PlayerMobile playerMobile;

    public static DoorInteraction altanDoorVictoria;
    public static DoorInteraction altanDoorTamara;

    void Awake()
    {
        zoneManager = transform.Find("ZoneManager").GetComponent<ZoneManager>();
        timeManager = transform.Find("TimeManager").GetComponent<TimeManager>();
        animManager = transform.Find("AnimationManager").GetComponent<AnimationManager>();

        adminManager = GetComponent<AdminManager>();

        altanDoorVictoria = GameObject.Find("obj_ap1_altandør").GetComponent<DoorInteraction>();
        altanDoorTamara = GameObject.Find("obj_ap3_altandør").GetComponent<DoorInteraction>();

        playerMobile = GameObject.Find("MobileCamera").GetComponent<PlayerMobile>();
    }

    void Update()
    {
        
    }
   
}
