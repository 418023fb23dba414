/*
 * Moves one train car along a linear DOTween path of waypoints: its current position, the turn
 * points it has been given, and a far point straight ahead. A new turn replaces the running tween.
 * Waypoints already passed are dropped, and any turn not yet finished stays in front of the new
 * one. The waypoint callback tracks the last waypoint reached, which drives IsTurning and fires
 * OnLastTurn at the end of the final turn.
 */
using ChooChoo;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class TrainConductorCar : MonoBehaviour
{
    public UnityEngine.Events.UnityAction<Position> OnLastTurn = delegate { };
    
    private readonly Vector3 Forward = new Vector3(0f, 0f, 10000f);

    public bool IsTurning
    {
        get
        {
            // Index 0 is the start of the path and Count - 2 is the end of the last turn, so only
            // the indices in between count as turning.
            if ((currentWaypointIndex == currentSequence.Count - 2 || currentWaypointIndex == 0))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    List<Vector3> currentSequence;
    int currentWaypointIndex;


    bool waypointCalculated;

    int lastWaypointIndex;

    void Start()
    {
        currentSequence = new List<Vector3>();
    }


    public void Turn(List<Vector3> turnSequence, float speed, float standardTurnDistance)
    {
        DOTween.Kill(transform);
        // The current waypoint is the last one whose z is behind the car; if every waypoint is
        // behind, 0 is returned.
        currentWaypointIndex = CountCurrentWaypoint();
        waypointCalculated = true;

        // If the car is still short of the final forward point, it drops passed waypoints and the
        // old forward point, keeps pending turn points, and appends the new turn. Otherwise it
        // starts over with only the new turn.
        if (currentWaypointIndex < currentSequence.Count - 1)
        {

            for (int i = currentWaypointIndex; i >= 0; i--)
            {
                currentSequence.RemoveAt(i);
            }
            currentSequence.RemoveAt(currentSequence.Count - 1);
            currentSequence.AddRange(turnSequence);
        }
        else
        {
            currentSequence.Clear();
            currentSequence.AddRange(turnSequence);
        }
        currentSequence.Insert(0, transform.position);
        // Example: a fresh turn gives [car, start, end, end + Forward], so lastWaypointIndex is 2,
        // the end of the turn.
        currentSequence.Add(currentSequence[currentSequence.Count - 1] + Forward);

        lastWaypointIndex = currentSequence.Count - 2;

        transform.DOPath(currentSequence.ToArray(), CountSequenceTime(currentSequence, speed, standardTurnDistance), PathType.Linear, PathMode.Full3D).OnWaypointChange(OnWaypointChange);
        
        waypointCalculated = false;
    }

    private void OnWaypointChange(int index)
    {
        
            currentWaypointIndex = index;
            if (currentWaypointIndex == lastWaypointIndex)
            {
            // If x rises into the final waypoint, the last turn went right; otherwise it went
            // left.
            var position = currentSequence[currentWaypointIndex].x > currentSequence[currentWaypointIndex - 1].x ? Position.Right : Position.Left;
            
            OnLastTurn(position);
            }
  
    }

    private int CountCurrentWaypoint()
    {
        for (int i = 0; i < currentSequence.Count; i++)
        {
            if (currentSequence[i].z < transform.position.z)
            {
                continue;
            }
            else
            {
                return i - 1;
            }

        }
        return 0;
    }


    private float CountSequenceTime(List<Vector3> sequence, float speed, float standardTurnDistance)
    {
        float distance = 0f;
        // Sideways segments count the fixed turn length and straight segments count their z gap.
        // For example, 0 + 7.07 + 10000 over speed makes the path run at the same speed as the
        // straight tweens.
        for (int i = 0; i < sequence.Count - 1; i++)
        {
            if (sequence[i].x != sequence[i + 1].x)
            {
                distance += standardTurnDistance;
            }
            else
            {
                distance += sequence[i + 1].z - sequence[i].z;
            }
        }
        return distance / speed;
    }
}
