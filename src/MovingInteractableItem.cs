/*
 * Drives an item while it is held for inspection. Start disables the first-person controller and
 * shows a stop prompt. Each frame Update turns the object around the main camera's axes from mouse
 * and horizontal input. It handles E or Escape to put the item down, R to reset rotation and T to
 * toggle the phone. EndLife restores the controller, raycasting and the original item, then
 * destroys the overlay camera, the prompt and this object, all of which InteractableItem set up.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class MovingInteractableItem : MonoBehaviour
{
    float rotateSpeed = 2;
    public Vector3 resetRotation;

    public GameObject originalItem;
    GameObject pressEToStop;

    public Camera secondCamera;

    public InteractableItem.ItemType itemType;

    bool turnEdgeDetectionOnOff;

    void Start()
    {
        PlayerController.firstPersonController.enabled = false;

        pressEToStop = Instantiate(Resources.Load("CanvasForPressEToStop")) as GameObject;
    }

    /// <summary>
    /// Each call adds a new 3D AudioSource with the clip for the given type; any value outside
    /// these cases plays nothing.
    /// </summary>
    public void PlayPickUpSound(InteractableItem.ItemType itemType)
    {
        switch (itemType)
        {
            case InteractableItem.ItemType.Default:
                CreateSourceAndPlay((AudioClip)Resources.Load("Sounds/PickUp/Default"));
                break;
            case InteractableItem.ItemType.Book:
                CreateSourceAndPlay((AudioClip)Resources.Load("Sounds/PickUp/Book"));
                break;
            case InteractableItem.ItemType.Paper:
                CreateSourceAndPlay((AudioClip)Resources.Load("Sounds/PickUp/Paper"));
                break;
            case InteractableItem.ItemType.Glass:
                CreateSourceAndPlay((AudioClip)Resources.Load("Sounds/PickUp/Glass"));
                break;
            case InteractableItem.ItemType.Wood:
                CreateSourceAndPlay((AudioClip)Resources.Load("Sounds/PickUp/Wood"));
                break;
            case InteractableItem.ItemType.Pills:
                CreateSourceAndPlay((AudioClip)Resources.Load("Sounds/PickUp/Pills"));
                break;
        }
    }

    private void CreateSourceAndPlay(AudioClip aClip)
    {
        AudioSource aSource = gameObject.AddComponent<AudioSource>();
        aSource.spatialBlend = 1;
        aSource.clip = aClip;
        aSource.Play();
    }

    void Update()
    {
        EdgeDetectionBug();

        // Mouse X turns the object around the camera's up axis with its sign flipped, and Mouse Y
        // around the camera's right axis. The Horizontal axis rolls it around the camera's forward
        // axis.
        transform.RotateAround(Camera.main.transform.up, Input.GetAxis("Mouse X") * -0.05f);
        transform.RotateAround(Camera.main.transform.right, Input.GetAxis("Mouse Y") * 0.05f); 
        transform.RotateAround(Camera.main.transform.forward, Input.GetAxis("Horizontal") * 0.2f);

        if (Input.GetKeyDown(KeyCode.E) || (Input.GetKeyDown(KeyCode.Escape)))
            EndLife();
        if (Input.GetKeyDown(KeyCode.R))
            ResetItem();
        // PlayerMobile ignores T while the first-person controller is disabled, so during
        // inspection the phone is toggled only here.
        if(Input.GetKeyDown(KeyCode.T))
            GameManager.playerMobile.ChangeVisibility();
    }

    private void ResetItem()
    {
        transform.rotation = Quaternion.Euler(resetRotation);
    }

    void EndLife()
    {
        PlayerController.firstPersonController.enabled = true;
        PlayerController.raycastingScript.SetRaycasting(true);
        originalItem.SetActive(true);
        // The second camera's object also carries the overlay light and the image effects, so all
        // of them go with it.
        Destroy(secondCamera.gameObject);
        Destroy(pressEToStop);
        // When InteractableItem added a pivot parent, this is the parent, and destroying it also
        // destroys the child copy.
        Destroy(gameObject);
    }

    void EdgeDetectionBug()
    {
        // Edge detection is turned off on the first Update and turned on in every Update after
        // that.
        if (turnEdgeDetectionOnOff)
            secondCamera.GetComponent<EdgeDetection>().enabled = true;
        else
        {
            secondCamera.GetComponent<EdgeDetection>().enabled = false;
            turnEdgeDetectionOnOff = true;
        }
    }

}
