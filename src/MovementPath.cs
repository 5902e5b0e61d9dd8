/*
 * Hands out path points as an enumerator that walks forward to the last point, then back to the
 * first, and ends. movingTo and movementDirection are fields, so they persist between enumerators.
 * For three points, a fresh path yields 0, 1, 2, 2, 1, 0. A caller that stops after the second 2
 * leaves movingTo at 2, so its next enumerator yields 2, 1, 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class MovementPath : MonoBehaviour
{
    //For BalconyInteraction
    public int movingTo;
    public int movementDirection = 1;
    public Transform[] PathSequence;

    void Start()
    {
       
    }

    void Update()
    {
       
    }

    public IEnumerator<Transform> GetNextPathPoint()
    {

        if (PathSequence == null || PathSequence.Length < 1)
        {
            yield break;
        }

        while (true)
        {
            if (movingTo == -1)
            {
                movingTo = 0;
            }

            // Stepping past the last point turns direction back from the last point.
            if (movingTo == PathSequence.Length)
            {
                movementDirection = -1;
                movingTo = PathSequence.Length - 1;
            }

            yield return PathSequence[movingTo];

            // A single point is yielded forever.
            if (PathSequence.Length == 1)
            {
                continue;
            }


            movingTo = movingTo + movementDirection;

            // Stepping below the first point ends the walk, with direction already reset for the
            // next enumerator.
            if (movingTo == -1)
            {
                movementDirection = 1;
                break;
            }


        }
    }
}
