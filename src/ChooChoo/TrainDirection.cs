/*
 * Turns swipe, drag and CustomInput turn events into left or right turns of the train. Before-turn
 * events show the matching placeholder as a preview. Turn events check the TurnDetector under that
 * placeholder; if it allows, they undock the train, raise the static OnTurnLeft or OnTurnRight and
 * count the turn for quests. Aborts, game over and pause hide both placeholders, and LateUpdate
 * keeps this object at the conductor's TurnDetectorPosition.
 */
using ChooChoo.QuestSystem;

using UnityEngine;
using UnityEngine.Events;

using CalsaLio.API;

namespace ChooChoo
{
    public class TrainDirection : MonoBehaviour, IQuestSubject
    {
        public static UnityAction OnTurnLeft = delegate { };
        public static UnityAction OnTurnRight = delegate { };

        public GameObject TurnLeftPlaceholder;
        public GameObject TurnRightPlaceholder;

        Train train;
        Transform transform;
        TurnDetector turnDetectorLeft;
        TurnDetector turnDetectorRight;
        TrainConductor trainConductor;

        /// <summary>
        /// Reported to the quest system through GetCurrentProgress; only successful turns count.
        /// </summary>
        int numberOfTurnsMade = 0;

        public int GetCurrentProgress()
        {
            return numberOfTurnsMade;
        }

        private void Awake()
        {
            transform = gameObject.GetComponent<Transform>();
        }

        private void Start()
        {
            train = gameObject.GetComponentInParent<Train>();
            trainConductor = gameObject.GetComponentInParent<TrainConductor>();
            CustomInput.Instance.OnTurnedLeft += TurnLeft;
            CustomInput.Instance.OnTurnedRight += TurnRight;
            CustomInput.Instance.OnBeforeTurnedLeft += OnBeforeTurnLeft;
            CustomInput.Instance.OnBeforeTurnedRight += OnBeforeTurnRight;
            CustomInput.Instance.TouchInput.OnSwipeFingerDown += OnBeforeTurn;
            CustomInput.Instance.TouchInput.OnSwipeFingerUp += OnTurn;
            CustomInput.Instance.TouchInput.OnSwipeAborted += TurnAborted;
            // Mouse handlers are added only when MouseInput exists and is enabled at Start.
            if(CustomInput.Instance.MouseInput != null && CustomInput.Instance.MouseInput.enabled)
            {
                CustomInput.Instance.MouseInput.OnMouseDragPointerDown += OnBeforeTurn;
                CustomInput.Instance.MouseInput.OnMouseDragPointerUp += OnTurn;
                CustomInput.Instance.MouseInput.OnMouseDragAborted += TurnAborted;
            }

            // Passing true includes inactive children. The references stay valid after the
            // placeholders are hidden below, and CanTurn reads them.
            turnDetectorLeft = TurnLeftPlaceholder.GetComponentInChildren<TurnDetector>(true);
            turnDetectorRight = TurnRightPlaceholder.GetComponentInChildren<TurnDetector>(true);

            TurnLeftPlaceholder.SetActive(false);
            TurnRightPlaceholder.SetActive(false);
            
            GameController.Instance.OnGameOver += delegate { TurnAborted(); };

            // The pause handler is added only when UseHApi is set; OnDestroy removes it inside a
            // try/catch.
            if (GameController.Instance.UseHApi)
            {
                HApi.Gameplay.OnGamePause += AbortTurnOnPause;
            }
        }

        private void LateUpdate()
        {
            // Looked up again because Train adds TrainConductor in its own Start, which may run
            // after this Start and leave the first lookup null.
            if(trainConductor == null)
            {
                trainConductor = gameObject.GetComponentInParent<TrainConductor>();
            }

            transform.localPosition = trainConductor.TurnDetectorPosition;
        }

        private void OnBeforeTurn(Position direction)
        {
            // Down leaves the placeholders as they are; Up hides both.
            switch (direction)
            {
                case Position.Left:
                    OnBeforeTurnLeft();
                    break;

                case Position.Right:
                    OnBeforeTurnRight();
                    break;
                case Position.Up:
                    TurnAborted();
                    break;
            }
        }

        /// <summary>
        /// Only one preview shows at a time, because the opposite placeholder is hidden first.
        /// </summary>
        private void OnBeforeTurnRight()
        {
            TurnLeftPlaceholder.SetActive(false);
            TurnRightPlaceholder.SetActive(true);
        }

        private void OnBeforeTurnLeft()
        {
            TurnRightPlaceholder.SetActive(false);
            TurnLeftPlaceholder.SetActive(true);
        }

        private void OnTurn(Position direction)
        {
            // Whichever branch runs, the call below then hides both placeholders, so no preview
            // outlasts the finger or pointer lifting. E.g. Right runs TurnRight, then TurnAborted.
            switch (direction)
            {
                case Position.Left:
                    TurnLeft();
                    break;

                case Position.Right:
                    TurnRight();
                    break;
                case Position.Up:
                    TurnAborted();
                    break;

            }
            TurnAborted();
        }

        private void TurnRight()
        {
            // A refused turn still hides its placeholder so the preview does not linger.
            if (!CanTurn(Position.Right))
            {
                TurnRightPlaceholder.SetActive(false);
                return;
            }

            TurnRightPlaceholder.SetActive(false);

            // Set before the event is raised, so OnTurnRight handlers already see the train
            // undocked.
            train.Docked = false;
            if (OnTurnRight != null)
                OnTurnRight();
            numberOfTurnsMade++;
        }

        private void TurnLeft()
        {
            if (!CanTurn(Position.Left))
            {
                TurnLeftPlaceholder.SetActive(false);
                return;
            }

            TurnLeftPlaceholder.SetActive(false);

            train.Docked = false;
            if (OnTurnLeft != null)
                OnTurnLeft();
            numberOfTurnsMade++;
        }

        private void ToggleTurnPlaceholders(bool isEnabled)
        {
            TurnLeftPlaceholder.SetActive(isEnabled);
            TurnRightPlaceholder.SetActive(isEnabled);
        }


        private void TurnAborted()
        {
            ToggleTurnPlaceholders(false);
        }

        /// <summary>
        /// The pause flag is ignored: pausing and unpausing both hide the placeholders.
        /// </summary>
        private void AbortTurnOnPause(bool isPaused)
        {
            TurnAborted();
        }

        private bool CanTurn(Position direction)
        {
            // Each check looks only at the detector for the requested side; Up, Down and Center
            // always return true.
            if (direction.Equals(Position.Left) && !turnDetectorLeft.CanTurn)
            {
                return false;
            }

            if (direction.Equals(Position.Right) && !turnDetectorRight.CanTurn)
            {
                return false;
            }

            return true;
        }

        private void OnDestroy()
        {
            // Mirrors Start's subscriptions so CustomInput does not call a destroyed
            // TrainDirection. Mouse handlers are removed whenever MouseInput exists, which is
            // harmless if they were never added.
            CustomInput.Instance.OnTurnedLeft -= TurnLeft;
            CustomInput.Instance.OnTurnedRight -= TurnRight;
            CustomInput.Instance.OnBeforeTurnedLeft -= OnBeforeTurnLeft;
            CustomInput.Instance.OnBeforeTurnedRight -= OnBeforeTurnRight;
        CustomInput.Instance.TouchInput.OnSwipeFingerDown -= OnBeforeTurn;
        CustomInput.Instance.TouchInput.OnSwipeFingerUp -= OnTurn;
        CustomInput.Instance.TouchInput.OnSwipeAborted -= TurnAborted;
        if (CustomInput.Instance.MouseInput != null)
        {
            CustomInput.Instance.MouseInput.OnMouseDragPointerDown -= OnBeforeTurn;
            CustomInput.Instance.MouseInput.OnMouseDragPointerUp -= OnTurn;
            CustomInput.Instance.MouseInput.OnMouseDragAborted -= TurnAborted;
        }

        try
        {
            // Any exception from this removal is ignored.
            HApi.Gameplay.OnGamePause -= AbortTurnOnPause;
        }
        catch
        {
        }
    }
}
}
