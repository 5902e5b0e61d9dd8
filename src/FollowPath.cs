/*
 * Moves the object it sits on along a MovementPath's points, with player movement and raycasting
 * off until the walk ends. SetMovementPath must be called right after AddComponent; it snaps the
 * object to the first point. Update then steps toward each point in turn. The component removes
 * itself once it has counted as many reached points as the path has.
 */
using UnityEngine;
using System.Collections.Generic;

public class FollowPath : MonoBehaviour
{
    private MovementPath MyPath;

    public float destroyCount;

    public float speed = 3f;
    public float MaxDistanceToGoal = 0.1f;

    private IEnumerator<Transform> pointInPath;

    private void OriginalStart()
    {
        PlayerController.firstPersonController.enabled = false;
        PlayerController.SetRaycasting(false);

        if (MyPath == null)
        {
            Debug.Log("Der er ikke nogen path!");
            return;
        }

        pointInPath = MyPath.GetNextPathPoint();

        pointInPath.MoveNext();
        if (pointInPath.Current == null)
        {
            Debug.Log("Pathen mangler points at follow");
            return;
        }

        transform.position = pointInPath.Current.position;
    }

    private void Update()
    {
        if (pointInPath == null || pointInPath.Current == null)
        {
            return;
        }

        transform.position = Vector3.MoveTowards(transform.position, pointInPath.Current.position, Time.deltaTime * speed);

        // Comparing squared distances avoids a square root; with the default 0.1, a point counts
        // as reached within 0.1 units.
        var distanceSquared = (transform.position - pointInPath.Current.position).sqrMagnitude;
        if (distanceSquared < MaxDistanceToGoal * MaxDistanceToGoal)
        {
            pointInPath.MoveNext();
            destroyCount++;
        }

        // The first point counts at once because the walk starts on it, so a three-point path ends
        // after two moves.
        if (destroyCount == MyPath.PathSequence.Length)
        {
            PlayerController.firstPersonController.enabled = true;
            PlayerController.SetRaycasting(true);
            Destroy(GetComponent<FollowPath>());
        }
    }

    public void SetMovementPath(MovementPath movementpath)
    {
        MyPath = movementpath;
        OriginalStart();
    }
}
