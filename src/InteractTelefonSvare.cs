/*
 * Shows a hidden child canvas on the first interaction, adding a TelefonSvare script and an
 * overlay camera for it. Later interactions do nothing while that script remains on the canvas.
 */
using UnityEngine;

public class InteractTelefonSvare : MonoBehaviour, IInteractable
{
    private GameObject canvas;

    private void Awake()
    {
        canvas = transform.Find("TelefonSvareCanvas").gameObject;
        canvas.SetActive(false);
    }

    public void Interact()
    {
        if (canvas.GetComponent<TelefonSvare>() == null)
        {
            CreateNewCamera(canvas.AddComponent<TelefonSvare>());
            canvas.SetActive(true);
        }
    }

    private void CreateNewCamera(TelefonSvare script)
    {
        GameObject cameraObject = new GameObject();
        cameraObject.transform.position = Camera.main.transform.position;
        cameraObject.transform.rotation = Camera.main.transform.rotation;
        // Parenting to the main camera makes the overlay follow every turn of the view.
        cameraObject.transform.SetParent(Camera.main.transform);

        // Clearing only depth and using depth 1 draws this camera over cameras with lower depth,
        // and the culling mask limits it to the layers in that mask.
        script.secondCamera = cameraObject.AddComponent<Camera>();
        script.secondCamera.clearFlags = CameraClearFlags.Depth;
        script.secondCamera.cullingMask = 768;
        script.secondCamera.depth = 1;
    }
}
