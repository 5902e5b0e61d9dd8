/*
 * Publishes the player's transform, first-person controller, Raycasting component and an added
 * SecondCameraController as static fields for other scripts. The components are fetched in Awake,
 * but playerLocation is only assigned in Update, so it stays null until this object's first Update
 * has run.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerController : MonoBehaviour
{
    public static Transform playerLocation;
    public static FirstPersonController firstPersonController;
    public static Raycasting raycastingScript;
    public static SecondCameraController secondCameraController;

    private void Awake()
    {
        secondCameraController = gameObject.AddComponent<SecondCameraController>();
        raycastingScript = gameObject.GetComponent<Raycasting>();

        firstPersonController = gameObject.GetComponentInParent<FirstPersonController>();

    }

    public static void SetRaycasting(bool trueFalse)
    {
        raycastingScript.SetRaycasting(trueFalse);
    }

    void Update()
    {
        playerLocation = gameObject.transform;
    }
}
