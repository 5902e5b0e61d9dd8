/*
 * Runs a timed knock-and-answer sequence on a front door, and counter holds the seconds since the
 * knock. DoorInteraction adds this component right after playing the knock. It moves the second
 * camera beside the door and may start an animation. It opens the door at three knock lengths,
 * then starts a Dialogue on a named object and removes itself.
 */
using UnityEngine;

public class ClipListener : MonoBehaviour
{
    private float counter;
    private AudioSource audioSource;
    private DoorInteraction doorInteraction;
    private bool haveOpened;
    private bool haveAnimated;

    private void Awake()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        doorInteraction = gameObject.GetComponent<DoorInteraction>();

        PlayerController.secondCameraController.AddSecondCamera(new Vector3(transform.position.x - 1, transform.position.y + 0.5f, transform.position.z - 0.88f), new Vector3(1, 0, 0));
    }

    void Update()
    {
        counter += Time.deltaTime;

        if (counter >= 1.1 && haveAnimated == false)
        {
            if (gameObject.name == "obj_ap4_frontdoorAp3")
            {
                TamaraAnimation();
            }
            haveAnimated = true;
        }

        // For example, a 2 s knock clip opens the door at 6 s.
        if (counter >= audioSource.clip.length * 3 && haveOpened == false)
        {
            doorInteraction.OpenDoor();
            if (gameObject.name == "obj_ap4_frontdoorAp2")
            {
                JohannaObserver johannaObserver = doorInteraction.gameObject.AddComponent<JohannaObserver>();
                johannaObserver.doorInteraction = doorInteraction;
            }
            haveOpened = true;
        }

        // By now OpenDoor has swapped the source to the door-opening clip, so this threshold is
        // 4.7 times that clip's length, not the knock's.
        if (counter >= audioSource.clip.length * 4.7f)
        {
            if (gameObject.name == "obj_ap4_frontdoorAp2")
            {
                GameObject.Find("Johanna").GetComponent<Dialogue>().Interact();
                GameManager.animManager.Johanna();
            }
            else if (gameObject.name == "obj_ap4_frontdoorAp3")
            {
                GameObject.Find("Tamara/skeleton_Grp/root").GetComponent<Dialogue>().Interact();
            }

            Destroy(this);
        }
    }

    private void TamaraAnimation()
    {
        GameManager.animManager.Tamara();
    }
}
