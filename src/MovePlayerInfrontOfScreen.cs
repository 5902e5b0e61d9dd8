using UnityEngine;

/// <summary>
/// Carries the second camera from its pose at the start of the move to endPosition, looking along
/// endDirection, then removes itself; with destroyGameObject the camera's object goes too.
/// </summary>
public class MovePlayerInfrontOfScreen : MonoBehaviour
{
    public Vector3 endPosition;
    public Vector3 endDirection;
    public GameObject cameraGameObject;
    public Camera newCamera;
    public bool destroyGameObject;

    private float moveTime = 1;
    private float timer;
    private Vector3 startPosition;
    private Quaternion startRotation;

    void Start()
    {
        startPosition = cameraGameObject.transform.position;
        startRotation = cameraGameObject.transform.rotation;
    }

    void Update()
    {
        timer += Time.deltaTime;
        float progress = timer / moveTime;

        cameraGameObject.transform.position = Vector3.Lerp(startPosition, endPosition, progress);
        cameraGameObject.transform.rotation = Quaternion.Slerp(startRotation, Quaternion.LookRotation(endDirection), progress);

        if (progress >= 1)
        {
            if (destroyGameObject)
                Destroy(cameraGameObject);

            Destroy(this);
        }
    }
}
