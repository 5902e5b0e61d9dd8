/*
 * Turns a world object into a held, inspectable copy when the player interacts with it. Start
 * derives a high-poly resource name from a game object name ending in "low". Interact switches
 * player raycasting off, spawns either that resource or a clone of this object in front of the
 * player, and hides the original. The copy goes on layer 8 and may get an extra parent as its
 * rotation pivot. It then receives a MovingInteractableItem holding the original item, a reset
 * rotation and an overlay camera, light and edge effect that render only layer 8;
 * MovingInteractableItem undoes all of this when the item is put down.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class InteractableItem : MonoBehaviour, IInteractable
{
    public enum ItemType { Default, Paper, Book, Wood, Glass, Pills }
    public ItemType itemType;
    /// <summary>
    /// Uniform multiplier for the spawned copy; 0 leaves its scale unchanged.
    /// </summary>
    public float scale;
    /// <summary>
    /// All zero means the player-derived spawn rotation is used; any other value overrides it and
    /// also becomes the rotation the R key resets to.
    /// </summary>
    public Vector3 newRotation;
    /// <summary>
    /// Offset of the pivot parent in hundredths of the copy's local units, so (0, 10, 0) moves the
    /// pivot 0.1 up.
    /// </summary>
    public Vector3 parentPosition;
    public bool dontNeedParent;
    string highPolyName;
    string lowPolyName;
    int lowPolyNameStringLength;
    bool highPolyVersion;
    GameObject newModel;

    void Start()
    {
        // Example: "cuplow" has length 6, so removing from index 3 leaves "cup" and the resource
        // name "cuphigh". Names without the suffix make Interact clone this object instead.
        lowPolyName = this.gameObject.name;

        if (lowPolyName.EndsWith("low"))
        {
            lowPolyNameStringLength = lowPolyName.Length - 3;
            lowPolyName = lowPolyName.Remove(lowPolyNameStringLength);
            highPolyName = lowPolyName + "high";

            highPolyVersion = true;
        }
        else
            highPolyVersion = false;
    }

    public void Interact()
    {
        PlayerController.raycastingScript.SetRaycasting(false);
        // The copy is created before this object is deactivated, so the clone branch copies it
        // while it is still active.
        CreateInteractableItem(highPolyVersion);
        this.gameObject.SetActive(false);
    }

    private void CreateNewCamera(MovingInteractableItem script)
    {
        // The overlay camera follows the main camera as its child. It clears only depth and draws
        // at depth 1, so the held item appears over the scene. Its mask 256 is 1 << 8, meaning
        // layer 8 only.
        GameObject newCameraObj = new GameObject();
        newCameraObj.transform.position = Camera.main.transform.position;
        newCameraObj.transform.rotation = Camera.main.transform.rotation;
        newCameraObj.transform.SetParent(Camera.main.transform);

        script.secondCamera = newCameraObj.AddComponent<Camera>();
        script.secondCamera.clearFlags = CameraClearFlags.Depth;
        script.secondCamera.cullingMask = 256;
        script.secondCamera.depth = 1;

        CreateNewDirectionalLight(newCameraObj);
        AddEdgeDetection(newCameraObj);
    }

    private void AddEdgeDetection(GameObject gameObj)
    {
        EdgeDetection edgeDetect = gameObj.AddComponent<EdgeDetection>();
        edgeDetect.mode = EdgeDetection.EdgeDetectMode.RobertsCrossDepthNormals;
        edgeDetect.sensitivityNormals = 0.6f;
        edgeDetect.edgeDetectShader = Shader.Find("Hidden/EdgeDetect");

        Antialiasing aAlias = gameObj.AddComponent<Antialiasing>();
        aAlias.ssaaShader = Shader.Find("Hidden/SSAA");
        aAlias.dlaaShader = Shader.Find("Hidden/DLAA");
        aAlias.nfaaShader = Shader.Find("Hidden/NFAA");
        aAlias.shaderFXAAPreset2 = Shader.Find("Hidden/FXAA Preset 2");
        aAlias.shaderFXAAPreset3 = Shader.Find("Hidden/FXAA Preset 3");
        aAlias.shaderFXAAII = Shader.Find("Hidden/FXAA II");
        aAlias.shaderFXAAIII = Shader.Find("Hidden/FXAA III (Console)");
    }

    private void CreateNewDirectionalLight(GameObject newGameObject)
    {
        Light newLight = newGameObject.AddComponent<Light>();
        // Lights only layer 8, so the held item is lit the same wherever the player stands.
        newLight.type = LightType.Directional;
        newLight.intensity = 0.7f;
        newLight.cullingMask = 256;
    }

    private void CreateInteractableItem(bool searchForHighVersion)
    {
        // One unit in front of the player, tilted by 135 degrees around x and 180 around z
        // relative to the player's own angles.
        Vector3 newPosition = PlayerController.playerLocation.position + PlayerController.playerLocation.forward;

        Vector3 spawnRotation = new Vector3(PlayerController.playerLocation.rotation.eulerAngles.x + 135, PlayerController.playerLocation.rotation.eulerAngles.y, PlayerController.playerLocation.rotation.eulerAngles.z + 180);

        if (searchForHighVersion)
            newModel = Instantiate(Resources.Load(highPolyName), newPosition, Quaternion.Euler(spawnRotation)) as GameObject;
        else
            newModel = Instantiate(this.gameObject, newPosition, Quaternion.Euler(spawnRotation)) as GameObject;

        // Layer 8 keeps the copy out of Raycasting, which only considers layer 0, and puts it on
        // the overlay camera's mask. The loop below moves only direct children to layer 8, not
        // deeper descendants.
        newModel.layer = 8;
        newModel.isStatic = false;

        if (scale != 0)
            newModel.transform.localScale = new Vector3(newModel.transform.localScale.x * scale, newModel.transform.localScale.y * scale, newModel.transform.localScale.z * scale);

        if (newRotation.x != 0 || newRotation.y != 0 || newRotation.z != 0)
        {
            // Without a pivot parent the override is applied to the copy itself here; with a
            // parent it is applied to the parent further down instead.
            if (dontNeedParent)
            {
                newModel.transform.rotation = Quaternion.Euler(newRotation);
                spawnRotation = newRotation;
            }                
        }      

        foreach (Transform child in newModel.transform)
        {
            child.gameObject.layer = 8;
        }

        if (!dontNeedParent)
        {
            // The parent becomes the object that is turned, so MovingInteractableItem on it
            // rotates the copy around the parent's position, shifted by parentPosition.
            GameObject parent = AddParent(spawnRotation);
            newModel.transform.SetParent(parent.transform);

            MovingInteractableItem script = parent.AddComponent<MovingInteractableItem>();

            if (newRotation.x != 0 || newRotation.y != 0 || newRotation.z != 0)
            {
                parent.transform.rotation = Quaternion.Euler(newRotation);
                spawnRotation = newRotation;
            }

            script.originalItem = this.gameObject;

            script.resetRotation = spawnRotation;

            // The fields and the pickup sound are set before the new component's Start runs, which
            // happens on a later frame.
            script.PlayPickUpSound(itemType);

            CreateNewCamera(script);
        }
        else
        {
            MovingInteractableItem script = newModel.AddComponent<MovingInteractableItem>();

            script.originalItem = this.gameObject;

            script.resetRotation = spawnRotation;

            script.PlayPickUpSound(itemType);

            CreateNewCamera(script);
        }
    }

    private GameObject AddParent(Vector3 rotation)
    {
        // Parenting to the copy for a moment makes the parentPosition offset and the scale copy
        // act in the copy's local space. The parent is detached afterwards so the copy can then be
        // placed under it.
        GameObject parent = new GameObject();
        parent.transform.rotation = Quaternion.Euler(rotation);
        parent.transform.position = newModel.transform.position;
        parent.transform.SetParent(newModel.transform);
        parent.transform.localPosition += (parentPosition / 100);
        parent.transform.localScale = newModel.transform.localScale;
        parent.transform.SetParent(null);

        return parent;
    }
}
