/*
 * Steers the train's cars, found among its children, and keeps each one moving forward along z
 * with a repeating DOTween move. Turn requests come from TrainDirection's left and right events or
 * from the public ForceTurn methods, and all go through TurnTrain. TurnTrain picks a start point,
 * rejects turns that would end outside x -6 to 6 or start behind the previous turn, and gives
 * every car the same two-point turn path. lastTurnEnd links consecutive turns, and a short lock
 * after a positioned forced turn blocks unforced ones. Game-over events pause and resume all car
 * tweens.
 */
using ChooChoo;
using ChooChoo.Audio;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class TrainConductor : MonoBehaviour
{  
    public TrainConductorCar[] Cars { get; private set; }
    /// <summary>
    /// While the locomotive is mid-turn, this reports where the turn will end rather than where the
    /// locomotive is.
    /// </summary>
    public Vector3 TurnDetectorPosition
    {
        get
        {
            if (locomotive.IsTurning)
            {
                return lastTurnEnd;
            }
            else
            {
                return this.locomotive.transform.position;
            }
        }
    }
    
    /// <summary>
    /// Forward is a far target that each straight tween heads for; the tween restarts when it
    /// completes.
    /// </summary>
    private readonly Vector3 Forward = new Vector3(0f, 0f, 10000f);
    /// <summary>
    /// Turns shift x by 5 while advancing 5 along z. Their length, about 7.07, becomes turnDistance
    /// in Awake, and cars charge that distance for any sideways segment.
    /// </summary>
    private readonly Vector3 TurnLeft = new Vector3(-5f, 0f, 5f);
    private readonly Vector3 TurnRight = new Vector3(5f, 0f, 5f);
    private Vector3 TurnDown = new Vector3(0f, -5f, 5f);
    private Vector3 TurnUp = new Vector3(0f, 5f, 5f);
    private readonly float turnDelay;
    
    private Vector3 lastTurnEnd;
    private TrainConductorCar locomotive;
    private bool onlyForcedTurnAllowed;
    private Train train;
    private float turnDistance;
    private Vector3 turnStart;
    private Vector3 turnStartSolid;
    private List<Vector3> turnCore;

    private void Awake()
    {
        turnCore = new List<Vector3>();
        turnDistance = Vector3.Distance(Vector3.zero, TurnLeft);
    }

    private void Start()
    {
        train = gameObject.GetComponent<Train>();
        DOTween.defaultEaseType = Ease.Linear;
        lastTurnEnd = new Vector3();
        Cars = gameObject.GetComponentsInChildren<TrainConductorCar>();
        for (int i = 0; i < Cars.Length; i++)
        {
            KeepCarMovingForward(Cars[i].transform);
        }
        // Cars come from GetComponentsInChildren, so the locomotive is the first car found.
        locomotive = Cars[0];
        TrainDirection.OnTurnLeft += OnTurnLeft;
        TrainDirection.OnTurnRight += OnTurnRight;
        GameController.Instance.OnGameOver += Pause;
    }

    private void OnTurnLeft()
    {
        // Track spawning and sound only happen when the turn was accepted; turnStartSolid is the
        // start point TurnTrain just computed.
        if (!TurnTrain(TurnLeft)) return;
        train.SpawnTurnLeft(turnStartSolid);
        AudioController.Instance.PlaySound(SoundType.SwitchTrackLeft);
    }

    private void OnTurnRight()
    {
        if (!TurnTrain(TurnRight)) return;
        train.SpawnTurnRight(turnStartSolid);
        AudioController.Instance.PlaySound(SoundType.SwitchTrackRight);
    }

    private void KeepCarMovingForward(Transform t)
    {
        // Duration is distance over TrainSpeed, so each 10000-unit leg runs at train speed and
        // then chains into the next.
        t.DOMove(t.position + Forward, CountTime(t.position, t.position + Forward)).OnComplete(() =>
        {
            KeepCarMovingForward(t);
        });

    }

    private void DisableTurnLock()
    {
        onlyForcedTurnAllowed = false;
    }

    private bool TurnTrain(Vector3 turn, Vector3? turnStartOverride = null)
    {
        if (turnStartOverride != null)
        {
            // A forced start keeps the locomotive's height, and it is refused unless it lies
            // beyond the last turn's end along z.
            turnStartOverride = new Vector3(turnStartOverride.Value.x, Cars[0].transform.position.y, turnStartOverride.Value.z);
            if (turnStartOverride.Value.z <= lastTurnEnd.z)
            {
                return false;
            }
            // For 0.2 seconds after a positioned forced turn, turns without a start point are
            // refused.
            onlyForcedTurnAllowed = true;

            Invoke(nameof(DisableTurnLock), 0.2f);
        }
        else
        {
            if (onlyForcedTurnAllowed)
            {
                return false;
            }
            turnStartOverride = Cars[0].transform.position;

        }

        turnStartSolid = turnStart = CountTurnStart(turnStartOverride.Value);

        Vector3 turnEnd = turnStart + turn;

        // Example: a start at x 5 plus TurnRight ends at x 10 and is refused, while a start at x 0
        // ends at 5 and is accepted.
        if (turnEnd.x > 6 || (turnStart + turn).x < -6)
        {
            return false;
        }

        lastTurnEnd = turnStart + turn;

        // turnCore is reused; each car copies its points into its own path, so clearing it here
        // does not affect paths already handed out.
        turnCore.Clear();
        turnCore.Add(turnStart);
        turnCore.Add(lastTurnEnd);

        for (int i = 0; i < this.Cars.Length; i++)
        {
            Cars[i].Turn(this.turnCore, Settings.Instance.TrainSpeed, this.turnDistance);
        }

        return true;
    }

    public void ForceTurnLeft()
    {
        TurnTrain(TurnLeft);
    }

    public void ForceTurnRight()
    {
        TurnTrain(TurnRight);
    }

    /// <summary>
    /// The overloads without a start point obey the lock, and the ones with a start point set it.
    /// </summary>
    public void ForceTurnLeft(Vector3 turnStart)
    {
        TurnTrain(TurnLeft, turnStart);
    }

    public void ForceTurnRight(Vector3 turnStart)
    {
        TurnTrain(TurnRight, turnStart);
    }

    private float CountTime(Vector3 v1, Vector3 v2)
    {
        return Vector3.Distance(v1, v2) / Settings.Instance.TrainSpeed;
    }

    private Vector3 CountTurnStart(Vector3 position)
    {
        Vector3 turnStart = new Vector3();
        // If the previous turn ends further along z than the requested position, the new turn
        // starts from that end, so a turn issued mid-turn queues after it instead of overlapping.
        if (lastTurnEnd.z > position.z)
        {
            turnStart.x = lastTurnEnd.x;
            turnStart.y = lastTurnEnd.y;
            turnStart.z = lastTurnEnd.z + turnDelay;
        }
        else
        {
            turnStart.x = position.x;
            turnStart.y = position.y;
            turnStart.z = position.z + turnDelay;
        }
        return turnStart;
    }

    private void Pause(bool isGameOver)
    {
        // true pauses every car's tweens, and false resumes them.
        if (isGameOver)
        {
            foreach (TrainConductorCar t in Cars)
            {
                t.transform.DOPause();
            }
        }
        else
        {
            foreach (TrainConductorCar t in Cars)
            {
                t.transform.DOPlay();
            }
        }
    }

    public void RemoveLastCars(int count)
    {
        // Keeps the first Cars.Length - 2 * count cars; for example, 10 cars and count 2 leave 6.
        // Dropped cars are no longer reached by later turns or pauses.
        var carsTemporary = new TrainConductorCar[Cars.Length - count * 2];
        
        for (int i = 0; i < carsTemporary.Length; i++)
        {
            carsTemporary[i] = Cars[i];
        }

        Cars = carsTemporary;
    }

    private void OnDestroy()
    {
        // Unsubscribes from the static turn events so they stop calling this destroyed object.
        try
        {
            TrainDirection.OnTurnLeft -= this.OnTurnLeft;
            TrainDirection.OnTurnRight -= this.OnTurnRight;
        }
        catch
        {
        }
    }
}
