/*
 * Sets up a move of the player in front of a screen, and builds a second camera with edge
 * detection and antialiasing the first time. Each AddSecondCamera call adds a new
 * MovePlayerInfrontOfScreen component and gives it the end pose. It then hands that component
 * either a freshly built camera object or, when a camera already exists, the existing camera with
 * destroyGameObject set.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class SecondCameraController : MonoBehaviour
{

    private MovePlayerInfrontOfScreen movePlayerScript;
    private Camera newCamera;
    private GameObject cameraGameObject;

    public void AddSecondCamera( Vector3 endingPosition, Vector3 endingDirection)
    {

        CreateMovePlayerScript( endingPosition, endingDirection);

    }

    /// <summary>
    /// Uses Unity's overloaded null test, so a destroyed camera also counts as absent.
    /// </summary>
    public bool AlreadySecondCamera()
    {
        if (newCamera == null) return false;

        return true; 
    }

    private void CreateMovePlayerScript(Vector3 endingPosition, Vector3 endingDirection)
    {
        movePlayerScript = gameObject.AddComponent<MovePlayerInfrontOfScreen>();

        SetPositionAndDirection(endingPosition, endingDirection);

        // Only the first call builds a camera. Later calls reuse it and flag it for destruction by
        // the move script.
        if(newCamera == null)
        {
            AddCameraGameObject();
         } else {
            movePlayerScript.newCamera = newCamera;
            movePlayerScript.cameraGameObject = newCamera.gameObject;
            movePlayerScript.destroyGameObject = true;
         }

          
        
    }

    private void SetPositionAndDirection(Vector3 pos, Vector3 dir)
    {
        movePlayerScript.endPosition = pos;
        movePlayerScript.endDirection = dir;
    }

    private void AddCameraGameObject()
    {
        cameraGameObject = new GameObject();
        movePlayerScript.cameraGameObject = cameraGameObject;

        newCamera = movePlayerScript.cameraGameObject.AddComponent<Camera>();
        // The pose is copied before the tag change below, so Camera.main still refers to the
        // original camera here. After tagging, Camera.main may resolve to either camera.
        movePlayerScript.cameraGameObject.transform.position = Camera.main.transform.position;
        movePlayerScript.cameraGameObject.transform.rotation = Camera.main.transform.rotation;
        movePlayerScript.cameraGameObject.tag = "MainCamera";

        AddEdgeDetection();
    }

    private void AddEdgeDetection()
    {
        // Shader.Find returns null for shaders that are not in the build, so these hidden shaders
        // have to be included for the effects to render.
        EdgeDetection edgeDetect = newCamera.gameObject.AddComponent<EdgeDetection>();
        edgeDetect.mode = EdgeDetection.EdgeDetectMode.RobertsCrossDepthNormals;
        edgeDetect.sensitivityNormals = 0.6f;
        edgeDetect.edgeDetectShader = Shader.Find("Hidden/EdgeDetect");


        Antialiasing aa = newCamera.gameObject.AddComponent<Antialiasing>();
        aa.ssaaShader = Shader.Find("Hidden/SSAA");
        aa.dlaaShader = Shader.Find("Hidden/DLAA");
        aa.nfaaShader = Shader.Find("Hidden/NFAA");
        aa.shaderFXAAPreset2 = Shader.Find("Hidden/FXAA Preset 2");
        aa.shaderFXAAPreset3 = Shader.Find("Hidden/FXAA Preset 3");
        aa.shaderFXAAII = Shader.Find("Hidden/FXAA II");
        aa.shaderFXAAIII = Shader.Find("Hidden/FXAA III (Console)");


    }


}
