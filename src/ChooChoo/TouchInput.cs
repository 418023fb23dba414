/*
 * Turns single-finger touches into swipe events. Update does nothing once the game is over, resets
 * on any frame without exactly one touch (and fires an abort when there are several), and ignores
 * touches until FirstTouch has started the game. A touch records its start point on Began and
 * updates touchOffset on Moved. Past the threshold it fires OnSwipeFingerDown with the dominant
 * direction. On Ended it fires OnSwipeFingerUp if still past the threshold, otherwise
 * OnSwipeAborted.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace ChooChoo
{
    public class TouchInput : MonoBehaviour
    {
        /// <summary>
        /// Fraction of the screen width a finger must travel to count as a swipe; Start converts it
        /// to pixels.
        /// </summary>
        public float SwipeDistance = 0.1f;

        public delegate void DuringSwipe(Position direction);
        public delegate void AfterSwipe(Position direction);

        public UnityAction OnFirstTouch;
        public UnityAction OnSwipe;
        public Action OnSwipeAborted;
        public DuringSwipe OnSwipeFingerDown;
        public AfterSwipe OnSwipeFingerUp;

        float swipeDistance;
        bool firstTouchDone;
        Vector2 initialTouchPosition;
        Vector2 touchOffset;
        Touch touch;

        private void Awake()
        {
            firstTouchDone = false;
        }

        private void Start()
        {
            // Measured once, so later changes to the screen width or to SwipeDistance have no
            // effect. E.g. 0.1 on a 1080-pixel-wide screen gives 108 pixels.
            swipeDistance = Screen.width * SwipeDistance;
        }

        /// <summary>
        /// Starts the game through GameController, raises OnFirstTouch, then lets Update begin
        /// handling swipes.
        /// </summary>
        public void FirstTouch()
        {
            GameController.Instance.StartGame();

            if (OnFirstTouch != null)
            {
                OnFirstTouch.Invoke();
            }

            firstTouchDone = true;
        }

        private void Update()
        {
            if(GameController.Instance.IsGameOver)
            {
                return;
            }

            // not exactly one touch
            if (Input.touchCount != 1)
            {
                // Clearing both vectors stops a stale offset from an earlier touch from making
                // IsSwiping true later.
                initialTouchPosition = touchOffset = Vector2.zero;
                if(Input.touchCount > 1)
                {
                    AbortSwipe();
                }
                return;
            }

            // first click is game start, not turn
            if(firstTouchDone == false)
            {
                return;
            }

            // first or next touch
            touch = Input.GetTouch(0);
            if (touch.phase.Equals(TouchPhase.Ended))
            {
                if (IsSwiping())
                {
                    SwipeFingerup();
                }
                else
                {
                    touchOffset = initialTouchPosition = Vector2.zero;
                    AbortSwipe();
                }
                return;
            }
            else if (touch.phase.Equals(TouchPhase.Began))
            {
                initialTouchPosition = touch.position;
                return;
            }
            else if (touch.phase.Equals(TouchPhase.Moved))
            {
                // The offset is measured from the Began point, not from the previous frame, so it
                // grows as the finger travels.
                touchOffset = touch.position - initialTouchPosition;
                if (!IsSwiping())
                {
                    AbortSwipe();
                    return;
                }
            }

            // Also reached for Stationary and Canceled phases, so a finger held past the threshold
            // fires OnSwipeFingerDown every frame.
            if (IsSwiping())
            {
                SwipeFingerDown();
            }
        }

        /// <summary>
        /// The finger has moved at least swipeDistance from where the touch began.
        /// </summary>
        private bool IsSwiping()
        {
            if(touchOffset.magnitude < swipeDistance)
            {
                return false;
            }

            return true;
        }

        private void SwipeFingerDown()
        {
            if(OnSwipeFingerDown != null)
            {
                OnSwipeFingerDown(SwipeDirection());
            }
        }

        private void SwipeFingerup()
        {
            if (OnSwipeFingerUp != null)
            {
                OnSwipeFingerUp(SwipeDirection());
            }
        }

        private void AbortSwipe()
        {
            if(OnSwipeAborted != null)
            {
                OnSwipeAborted();
            }
        }

        private Position SwipeDirection()
        {
            // A tie between |x| and |y| counts as vertical. E.g. offset (120, -50) gives Right,
            // and (40, -90) gives Down.
            if(Mathf.Abs(touchOffset.x) > Mathf.Abs(touchOffset.y))
            {
                return HorizontalSwipe();
            }

            if(OnSwipe != null)
            {
                OnSwipe.Invoke();
            }
            return VerticalSwipe();
        }

        private Position HorizontalSwipe()
        {
            if(touchOffset.x > 0)
            {
                return Position.Right;
            }

            return Position.Left;
        }

        private Position VerticalSwipe()
        {
            if(touchOffset.y > 0)
            {
                return Position.Up;
            }

            return Position.Down;
        }

    }
}
