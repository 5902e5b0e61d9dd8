/*
 * Reports which zones the player is in by reading each zone child's state once per frame. Start
 * finds seven named child objects with IndividualZoneScript and decides whether sound starts
 * silenced. Update caches each child's GetZone result, and GetZone answers from that cache. Other
 * scripts query it through GameManager.zoneManager.
 */
using UnityEngine;

public class ZoneManager : MonoBehaviour
{
    public enum Zone
    {
        Victoria,
        Johanna,
        Tamara,
        Hallway,
        Outside,
        TamaraToilet,
        JohannaToilet
    }

    private bool zoneVictoria;
    private IndividualZoneScript zoneVictoriaScript;
    private bool zoneJohanna;
    private IndividualZoneScript zoneJohannaScript;
    private bool zoneTamara;
    private IndividualZoneScript zoneTamaraScript;
    private bool zoneHallway;
    private IndividualZoneScript zoneHallwayScript;
    private bool zoneOutside;
    private IndividualZoneScript zoneOutsideScript;

    private bool zoneTamaraToilet;
    private IndividualZoneScript zoneTamaraToiletScript;
    private bool zoneJohannaToilet;
    private IndividualZoneScript zoneJohannaToiletScript;

    /// <summary>
    /// While true, GetZone reports false for every zone, which sends the audio scripts into their
    /// no-zone branches. It starts true unless the admin manager hides the intro, and SetSilence
    /// changes it later.
    /// </summary>
    private bool silenceEverything;

    // Use this for initialization
    void Start()
    {
        zoneVictoriaScript = transform.Find("ZoneVictoria").GetComponent<IndividualZoneScript>();
        zoneJohannaScript = transform.Find("ZoneJohanna").GetComponent<IndividualZoneScript>();
        zoneTamaraScript = transform.Find("ZoneTamara").GetComponent<IndividualZoneScript>();
        zoneHallwayScript = transform.Find("ZoneHallway").GetComponent<IndividualZoneScript>();
        zoneOutsideScript = transform.Find("ZoneOutside").GetComponent<IndividualZoneScript>();
        zoneJohannaToiletScript = transform.Find("ZoneJohannaToilet").GetComponent<IndividualZoneScript>();
        zoneTamaraToiletScript = transform.Find("ZoneTamaraToilet").GetComponent<IndividualZoneScript>();

        silenceEverything = true;

        if(GameManager.adminManager.GetHideIntro())
        {
            silenceEverything = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The flags are independent, so several can be true at once. Scripts that read them in
        // their own Update may see values from the previous frame, depending on script execution
        // order.
        zoneVictoria = zoneVictoriaScript.GetZone();
        zoneJohanna = zoneJohannaScript.GetZone();
        zoneTamara = zoneTamaraScript.GetZone();
        zoneHallway = zoneHallwayScript.GetZone();
        zoneOutside = zoneOutsideScript.GetZone();

        zoneTamaraToilet = zoneTamaraToiletScript.GetZone();
        zoneJohannaToilet = zoneJohannaToiletScript.GetZone();
    }

    public bool GetZone(Zone zone)
    {
        if (silenceEverything) return false;

        switch(zone)
        {
            case Zone.Victoria:
                return zoneVictoria;   
                
            case Zone.Johanna:
                return zoneJohanna;

            case Zone.Tamara:
                return zoneTamara;

            case Zone.Hallway:
                return zoneHallway;

            case Zone.Outside:
                return zoneOutside;

            case Zone.JohannaToilet:
                return zoneJohannaToilet;

            case Zone.TamaraToilet:
                return zoneTamaraToilet;



            // Reached only for values outside the named members, such as a cast integer.
            default:
                return false;
        }
    }

    public void SetSilence(bool silence)
    {
        silenceEverything = silence;
    }
}
