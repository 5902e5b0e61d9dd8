/*
 * Drives the game clock and its scripted events from a one-second tick. Start finds the doors, the
 * balcony path, Tamara and the ending objects by name, hides the ending objects and starts Timer.
 * currentTime values trigger Tamara's arrival, the final warning and the game-over fade. Update
 * waits until the player is not at Tamara's, then runs TamaraComesHome, which starts a second
 * per-second tick, TamaraTimer, that opens and closes her front door. Other scripts can pause or
 * set the clock and hold Tamara up.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{

    private int currentTime;
    private int tamaraTime;

    /// <summary>
    /// Static, so it is shared by all instances. Start resets it because static values outlive a
    /// scene reload.
    /// </summary>
    private static bool isTamaraComingHome;

    private GameObject tamara;
    private Animator tamaraAnim;
    private DoorInteraction tamaraAltanDoor, tamaraFrontDoor;
    private BalconyInteraction johannaTamaraBalconyInteract;

    private GameObject endingCollider;
    private GameObject endingImage;

    private bool tamaraHeldUp;

    private bool pauseCurrentTime;

    private void Start()
    {
        
        tamaraAltanDoor = GameObject.Find("obj_ap3_altandør").GetComponent<DoorInteraction>();
        tamaraFrontDoor = GameObject.Find("obj_ap4_frontdoorAp3").GetComponent<DoorInteraction>();
        johannaTamaraBalconyInteract = GameObject.Find("path_JohannaTamara_Collider").GetComponent<BalconyInteraction>();

        isTamaraComingHome = false;

        InvokeRepeating("Timer", 0, 1);
        tamara = GameObject.Find("Tamara");
        tamaraAnim = tamara.GetComponent<Animator>();

        endingCollider = GameObject.Find("EndingCollider");
        endingCollider.SetActive(false);

        endingImage = GameObject.Find("EndingFadeScreen");
        endingImage.SetActive(false);
    }

    public int GetTamaraTimer()
    {
        return tamaraTime;
    }

    private void TamaraTimer()
    {
        if (!tamaraHeldUp)
        {
            tamaraTime++;
        }

        // Cases match exact values. If Tamara is held up while the count is 13, OpenDoor runs
        // again every second until she is released.
        switch (tamaraTime)
        {
            case 13:
                OpenDoor();

                break;
            // Two ticks after the door opens, it closes, is unlocked, and the lights come on.
            case 15:
                CloseDoor();
                TurnOnLights();
                break;
        }
    }

    private void TurnOnLights()
    {
        GameObject.Find("obj_ap3_lightSwitch").GetComponent<LightInteraction>().TamaraTurnOnLights();
    }

    private void Timer()
    {
        if(!pauseCurrentTime)
        {
            currentTime++;
        }

        // At one tick per second, 450 is 7.5 minutes of unpaused time and 900 is 15 minutes, with
        // 930 coming 30 ticks later. A SetCurrentTime jump past one of these values skips its
        // event.
        switch (currentTime)
        {
            case 450:
                isTamaraComingHome = true;
                break;
            case 900:
                MinuteLeft();
                break;
            case 930:
                GameOver();
                break;
        }

    }

    public void GameOver()
    {
       PlayerController.firstPersonController.enabled = false;
       PlayerController.SetRaycasting(false);
       endingImage.SetActive(true);
       InvokeRepeating("ChangeAlpha", 0, 0.05f);
               
    }

    /// <summary>
    /// Adds the last frame's duration every 0.05 seconds. At 60 fps the alpha rises about 0.33 per
    /// second, so the screen is opaque after roughly three seconds.
    /// </summary>
    private void ChangeAlpha()
    {
        endingImage.GetComponent<Image>().color = new Color(1, 1, 1, endingImage.GetComponent<Image>().color.a + Time.deltaTime);
    }

    private void MinuteLeft()
    {
        GameManager.playerMobile.EndGameMessage();
        ChangeExitCollider();
    }


    private void TamaraComesHome()
    {
        GetComponent<Collider>().enabled = true;

        if(tamaraAltanDoor.GetOpen())
        {
            tamaraAltanDoor.CloseDoor();
        }

        johannaTamaraBalconyInteract.DisableInteraction();

        InvokeRepeating("TamaraTimer", 0, 1);
        // Clearing the flag makes Update call this method only once per arrival.
        isTamaraComingHome = false;
        GameManager.animManager.Tamara();
        GameManager.playerMobile.TamaraMessage();
    }

    private void ChangeExitCollider()
    {
        endingCollider.SetActive(true);
    }

    public void TamaraInterrupted()
    {
        // Freezes both Tamara's count and her animation; TamaraReturn resumes both.
        tamaraHeldUp = true;
        tamaraAnim.enabled = false;
    }

    public void TamaraReturn()
    {
        tamaraHeldUp = false;
        tamaraAnim.enabled = true;
    }

    public void SetCurrentTimePause(bool pause)
    {
        pauseCurrentTime = pause;
    }

    public void SetCurrentTime(int newTime)
    {
        currentTime = newTime;  
    }

    public bool GetCurrentTimePause()
    {
        return pauseCurrentTime;
    }

    public int GetCurrentTime()
    {
        return currentTime;
    }
    
    private void OpenDoor()
    {
       tamaraFrontDoor.OpenDoor();
    }

    private void CloseDoor()
    {
        tamaraFrontDoor.CloseDoor();
        tamaraFrontDoor.UnlockDoor();
    }

    private void Update()
    {
        if(isTamaraComingHome)
        {
            // Arrival is deferred while the player is at Tamara's side of the balcony path, and
            // happens on the first frame they are not.
            if(!(johannaTamaraBalconyInteract.GetAtTamara()))
            {
                TamaraComesHome();
            }

        }
    }

}
