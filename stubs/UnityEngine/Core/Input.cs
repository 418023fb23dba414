// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode: input played from what the host queues
// through Engine.QueueTouch / Engine.QueueKey (touch 0 and mouse button 0 move together).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 rawPosition { get; set; }

        public Vector2 deltaPosition { get; set; }

        public float deltaTime { get; set; }

        public int tapCount { get; set; }

        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Only some of Unity's key codes are declared; the ones listed keep Unity's numeric values.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        F6 = 287,
        F7 = 288,
        F8 = 289,
        F9 = 290,
        F10 = 291,
        F11 = 292,
        F12 = 293,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
    }

    public static class Input
    {
        private sealed class TouchPlan
        {
            public Vector2 from;
            public Vector2 to;
            public int frames;
            public int step;
        }

        private static readonly Queue<TouchPlan> touchQueue = new Queue<TouchPlan>();
        private static readonly Queue<KeyCode> keyQueue = new Queue<KeyCode>();
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        private static TouchPlan plan;
        private static KeyCode? pressedKey;
        private static Touch? touch;
        private static Vector2 lastTouchPosition;
        private static bool mouseDown;
        private static bool mouseUp;
        private static bool mouseHeld;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// At most one touch ever exists here, unlike Unity, which reports one touch per finger on
        /// the screen.
        /// </summary>
        public static int touchCount => touch.HasValue ? 1 : 0;

        public static Touch GetTouch(int index)
        {
            if (index != 0 || !touch.HasValue)
            {
                throw new System.ArgumentException("Index out of bounds.");
            }
            return touch.Value;
        }

        /// <summary>
        /// Only button 0 is ever pressed in this stub, unlike Unity, which also reports the right
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        public static bool GetKey(KeyCode key) => keysHeld.Contains(key) || (key == KeyCode.Mouse0 && mouseHeld);

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key) || (key == KeyCode.Mouse0 && mouseDown);

        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key) || (key == KeyCode.Mouse0 && mouseUp);

        internal static void Reset()
        {
            touchQueue.Clear();
            keyQueue.Clear();
            keysDown.Clear();
            keysUp.Clear();
            keysHeld.Clear();
            plan = null;
            pressedKey = null;
            touch = null;
            lastTouchPosition = default;
            mouseDown = mouseUp = mouseHeld = false;
            mousePosition = default;
        }

        internal static void QueueTouch(Vector2 from, Vector2 to, int frames) =>
            touchQueue.Enqueue(new TouchPlan { from = from, to = to, frames = frames < 2 ? 2 : frames });

        internal static void QueueKey(KeyCode key) => keyQueue.Enqueue(key);

        // Called once a frame by the player loop.
        internal static void Step()
        {
            touch = null;
            mouseDown = mouseUp = mouseHeld = false;
            if (plan == null && touchQueue.Count > 0)
            {
                plan = touchQueue.Dequeue();
            }
            if (plan != null)
            {
                int last = plan.frames - 1;
                float k = (float)plan.step / last;
                var pos = new Vector2(plan.from.x + (plan.to.x - plan.from.x) * k, plan.from.y + (plan.to.y - plan.from.y) * k);
                var phase = plan.step == 0 ? TouchPhase.Began
                    : plan.step == last ? TouchPhase.Ended
                    : pos == lastTouchPosition ? TouchPhase.Stationary : TouchPhase.Moved;
                var delta = plan.step == 0 ? new Vector2(0f, 0f) : new Vector2(pos.x - lastTouchPosition.x, pos.y - lastTouchPosition.y);
                touch = new Touch
                {
                    fingerId = 0,
                    position = pos,
                    rawPosition = pos,
                    deltaPosition = delta,
                    deltaTime = Engine.FrameTime,
                    tapCount = 1,
                    phase = phase,
                };
                lastTouchPosition = pos;
                mousePosition = new Vector3(pos.x, pos.y, 0f);
                mouseDown = plan.step == 0;
                mouseUp = plan.step == last;
                mouseHeld = plan.step != last;
                plan.step++;
                if (plan.step > last)
                {
                    plan = null;
                }
            }

            keysDown.Clear();
            keysUp.Clear();
            // Keys come only from the queue, one at a time: a queued key is down and held for one
            // frame and up on the next, so it is never held longer, unlike Unity, which reads the
            // real devices.
            if (pressedKey.HasValue)
            {
                keysUp.Add(pressedKey.Value);
                keysHeld.Remove(pressedKey.Value);
                pressedKey = null;
            }
            else if (keyQueue.Count > 0)
            {
                pressedKey = keyQueue.Dequeue();
                keysDown.Add(pressedKey.Value);
                keysHeld.Add(pressedKey.Value);
            }
        }
    }
}
