/*
 * Drives openable doors and cabinets, with Awake choosing lock and dialogue flags, an animator
 * controller and sounds from the object's name. Interact opens, closes or rattles the door
 * directly. For an unlocked door with dialogue pending, it instead freezes the player, hides the
 * phone and lets Update knock once the phone is hidden. A knock adds a ClipListener, which later
 * calls OpenDoor itself. OpenDoor and CloseDoor keep the open flag, the two animator bools and the
 * sound in step.
 */
using UnityEngine;

public class DoorInteraction : MonoBehaviour, IInteractable
{
    private bool open;
    private bool locked;
    private bool dialogueAvailable;

    private Animator animator;

    private AudioSource audioSource;
    private AudioClip[] audioClips;

    private bool lookIfMobileIsNotVisible;

    private void Awake()
    {
        //First check if this door should be locked
        if (gameObject.name == "obj_ap4_frontdoorAp3" || gameObject.name == "obj_ap1_bathroomDoor" || gameObject.name == "obj_ap2_altandør")
        {
            locked = true;
        }

        // Only these two front doors knock instead of opening. The Ap3 door also starts locked, so
        // it reaches the knock only after UnlockDoor.
        if (gameObject.name == "obj_ap4_frontdoorAp2" || gameObject.name == "obj_ap4_frontdoorAp3")
        {
            dialogueAvailable = true;
        }

        animator = gameObject.AddComponent<Animator>();

        //Check what gameobject this is and give it the right animation
        if (gameObject.name.StartsWith("obj_ap4_frontdoor"))
        {
            // Names matching none of the branches below fall through to the fridge controller.
            animator.runtimeAnimatorController = Resources.Load("Animations/FrontDoorAnimations/AnimatorFrontDoor") as RuntimeAnimatorController;
        }
        else if (gameObject.name.EndsWith("_bathroomDoor"))
        {
            animator.runtimeAnimatorController = Resources.Load("Animations/BathroomDoorAnimations/AnimatorBathroomDoor") as RuntimeAnimatorController;
        }
        else if (gameObject.name.EndsWith("_altandør"))
        {
            animator.runtimeAnimatorController = Resources.Load("Animations/BalconyDoorAnimations/AnimatorBalconyDoor") as RuntimeAnimatorController;
        }
        else if (gameObject.name == "obj_ap3_medicinskabLaage")
        {
            animator.runtimeAnimatorController = Resources.Load("Animations/MedicinSkabAnimations/AnimatorMedicinSkab") as RuntimeAnimatorController;
      }
        else
        {
            animator.runtimeAnimatorController = Resources.Load("Animations/KøleSkabAnimations/AnimatorKøleSkab") as RuntimeAnimatorController;
        }

        //Give the gameObject an AudioSource and specify the clips it has
        audioSource = gameObject.AddComponent<AudioSource>();
        // Fully 3D, so the door sounds fade with distance.
        audioSource.spatialBlend = 1;
        // Slots: 0 knock, 1 locked, 2 and 3 door open and close, 4 and 5 fridge open and close, 6
        // and 7 cupboard open and close. The methods below index by these numbers.
        audioClips = new AudioClip[8] { Resources.Load("Sounds/DoorKnock") as AudioClip, Resources.Load("Sounds/DoorLocked") as AudioClip, Resources.Load("Sounds/DoorOpen") as AudioClip, Resources.Load("Sounds/DoorClose") as AudioClip, Resources.Load("Sounds/FridgeDoorOpening") as AudioClip, Resources.Load("Sounds/FridgeDoorClosing") as AudioClip, Resources.Load("Sounds/CupboardOpening") as AudioClip, Resources.Load("Sounds/CupboardClosing") as AudioClip };
    }

    private void Update()
    {
        // The flag set by Interact holds the knock until the phone is hidden, and clearing it
        // keeps the knock from repeating.
        if (lookIfMobileIsNotVisible == true && GameManager.playerMobile.GetVisibility() == false)
        {
            UseDoor();
            lookIfMobileIsNotVisible = false;
        }
    }

    public void Interact()
    {
        if (locked == false && dialogueAvailable == true)
        {
            lookIfMobileIsNotVisible = true;

            PlayerController.firstPersonController.enabled = false;
            PlayerController.SetRaycasting(false);

            // Hides the phone only when it is showing; if it is already hidden, Update knocks on
            // the next frame.
            if (GameManager.playerMobile.GetVisibility() == true)
            {
                GameManager.playerMobile.ChangeVisibility();                
            }
        }
        else
        {
            UseDoor();
        }
    }

    public void UseDoor()
    {
        if (locked == false && dialogueAvailable == true)
        {
            if (audioSource.clip != audioClips[0])
            {
                audioSource.clip = audioClips[0];
            }

            audioSource.Play();

            gameObject.AddComponent<ClipListener>();

            // The Ap2 door knocks once, and later uses open and close normally. The Ap3 door keeps
            // its flag, so each use knocks again.
            if (gameObject.name == "obj_ap4_frontdoorAp2")
                dialogueAvailable = false;
        }
        else
        {
            // An open door closes even when locked; only a closed, locked door plays the locked
            // sound.
            if (locked == false && open == false)
            {
                OpenDoor();
            }
            else if (open == true)
            {
                CloseDoor();

            }
            else
            {
                // Volume is set only with this clip swap, and it carries over to later sounds
                // until another branch changes it.
                if (audioSource.clip != audioClips[1])
                {
                    audioSource.clip = audioClips[1];
                    audioSource.volume = 0.2f;
                }

                audioSource.Play();
            }
        }        
    }

    public void OpenDoor()
    {
        open = true;

        // Front doors keep whatever volume was last set, and names matching no branch replay the
        // previous clip.
        if (gameObject.name.StartsWith("obj_ap4_frontdoorAp"))
        {
            audioSource.clip = audioClips[2];
        }
        else if (gameObject.name.EndsWith("_bathroomDoor"))
        {
            audioSource.clip = audioClips[2];
            audioSource.volume = 0.5f;
        }
        else if (gameObject.name.EndsWith("_altandør"))
        {
            audioSource.clip = audioClips[2];
            audioSource.volume = 0.2f;
        }
        else if (gameObject.name.EndsWith("_køleskabLåge"))
        {
            audioSource.clip = audioClips[4];
            audioSource.volume = 0.5f;
        }
        else if (gameObject.name.EndsWith("_medicinskabLaage"))
        {
            audioSource.clip = audioClips[6];
            audioSource.volume = 0.5f;
        }

        audioSource.Play();

        // Clears the reverse bool and sets the forward one, so only one animation direction is
        // requested.
        animator.SetBool("playDoorAnimationInverse", false);
        animator.SetBool("playDoorAnimation", true);
    }

    public void CloseDoor()
    {
        open = false;

        // This mirrors OpenDoor with the bools swapped, and each branch picks the closing clip in
        // the slot after its opening one.
        animator.SetBool("playDoorAnimation", false);
        animator.SetBool("playDoorAnimationInverse", true);
        
        if (gameObject.name.StartsWith("obj_ap4_frontdoorAp"))
        {
            audioSource.clip = audioClips[3];
        }
        else if (gameObject.name.EndsWith("_bathroomDoor"))
        {
            audioSource.clip = audioClips[3];
            audioSource.volume = 0.5f;
        }
        else if (gameObject.name.EndsWith("_altandør"))
        {
            audioSource.clip = audioClips[3];
            audioSource.volume = 0.2f;
        }
        else if (gameObject.name.EndsWith("_køleskabLåge"))
        {
            audioSource.clip = audioClips[5];
            audioSource.volume = 0.5f;
        }
        else if(gameObject.name.EndsWith("_medicinskabLaage"))
        {
            audioSource.clip = audioClips[7];
            audioSource.volume = 0.5f;
        }

        audioSource.Play();
    }

    public void UnlockDoor()
    {
        locked = false;
    }

    public void LockDoor()
    {
        locked = true;
    }

    public bool GetOpen()
    {
        return open;
    }
}
