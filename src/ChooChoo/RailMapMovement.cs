/*
 * Slides the map's RectTransform along the path of dots, interpolating between two positions by
 * DistanceController's progress percentage. StartMoving, called from RailMap.Init, sets the first
 * target from the offset between dots 0 and 1. Each tunnel entry moves to the next dot pair, has
 * RailMap fade an old segment and add a new dot, and adds the new pair's offset to where the last
 * step ended. Update reads rect, which only StartMoving assigns.
 */
using UnityEngine;

namespace ChooChoo
{
    public class RailMapMovement : MonoBehaviour
    {
        private int currentDotIndex;
        private Vector2 currentPosition;
        private Vector2 nextPosition;
        private Vector2 pos;
        private RailMap railMap;
        private RectTransform rect;
        public float Speed = 10;

        private void Start()
        {
            var controller = DistanceController.Instance;
            controller.OnTunnelEntered += MoveToNext;
        }

        private void Update()
        {
            // Vector2.Lerp clamps its factor to 0..1, so the map never moves past either end of
            // the current step.
            rect.anchoredPosition = Vector2.Lerp(currentPosition, nextPosition, DistanceController.Instance.CurrentPresetPercentage);
        }

        public void StartMoving()
        {
            currentDotIndex = 1;
            rect = gameObject.GetComponent<RectTransform>();
            pos = rect.anchoredPosition;
            railMap = gameObject.GetComponentInParent<RailMap>();
            currentPosition = Vector2.zero;
            // Offset from dot 0 to dot 1, added to this object's own local position to give the
            // first target.
            nextPosition = railMap.Dots[currentDotIndex].transform.localPosition - railMap.Dots[currentDotIndex - 1].transform.localPosition;
            nextPosition = (Vector2)transform.localPosition + nextPosition;
        }

        private void MoveToNext()
        {
            currentDotIndex++;
            railMap.Clear();
            railMap.AddDot();
            railMap.PointReached();
            currentPosition = nextPosition;
            // The target accumulates: each step adds the offset between the new dot pair to the
            // previous target. This relies on AddDot having just spawned Dots[currentDotIndex].
            nextPosition = railMap.Dots[currentDotIndex].transform.localPosition - railMap.Dots[currentDotIndex - 1].transform.localPosition;
            nextPosition = currentPosition + nextPosition;
        }
    }
}
