/*
 * Casts a ray forward from this object each frame and finds the nearest hit on layer 0 that is not
 * tagged Player. If that object has an IInteractable component, it shows a press-E prompt and
 * calls Interact when E is pressed. InteractableItem switches the cast off while an item is held,
 * and MovingInteractableItem switches it back on.
 */
using UnityEngine;

public class Raycasting : MonoBehaviour
{
    public float distanceToSee;

    RaycastHit whatIHit;

    GameObject pressE;

    bool isRaycastingActive;

    void Start()
    {
        pressE = Instantiate(Resources.Load("CanvasForPressEToInteract")) as GameObject;
        pressE.SetActive(false);

        isRaycastingActive = true;
    }

    public void SetRaycasting(bool trueFalse)
    {
        isRaycastingActive = trueFalse;
    }

    void Update()
    {
        // The prompt is hidden every frame and shown again only by a successful hit, so it
        // disappears as soon as the player looks away.
        pressE.SetActive(false);

        if(isRaycastingActive)
            RaycastingAll();
    }

    void RaycastingAll()
    {
        RaycastHit[] whatIHits;
        RaycastHit whatIHit = new RaycastHit();

        bool firstHitThisFrame = true;

        // RaycastAll does not sort its hits, so the loop below picks the closest qualifying one
        // itself.
        whatIHits = Physics.RaycastAll(transform.position, transform.forward, distanceToSee);

        if (whatIHits.Length > 0)
        {
            for (int i = 0; i < whatIHits.Length; i++)
            {
                // Held copies are on layer 8 and the player's own colliders are tagged Player, so
                // neither can be chosen.
                if (whatIHits[i].collider.gameObject.layer == 0 && whatIHits[i].collider.gameObject.tag != "Player")
                {
                    if (firstHitThisFrame == true)
                    {
                        whatIHit = whatIHits[i];
                        firstHitThisFrame = false;
                    }
                    if (whatIHits[i].distance < whatIHit.distance)
                    {
                        whatIHit = whatIHits[i];
                    }
                }
            }

            // firstHitThisFrame is still true when no hit qualified, so nothing is shown or
            // triggered then.
            if (!firstHitThisFrame)
            {
                if (whatIHit.collider.gameObject.GetComponent("IInteractable") != null)
                {
                    pressE.SetActive(true);
                    if (Input.GetKeyDown(KeyCode.E))
                        whatIHit.collider.gameObject.GetComponent<IInteractable>().Interact();
                }
            }
        }    
    }

    void RaycastingOne()
    {
        if (Physics.Raycast(transform.position, transform.forward, out whatIHit, distanceToSee))
        {
            if (whatIHit.collider.gameObject.GetComponent("IInteractable") != null)
            {
                pressE.SetActive(true);
                if (Input.GetKeyDown(KeyCode.E))
                    whatIHit.collider.gameObject.GetComponent<IInteractable>().Interact();
            }
        }
    }

   
}
