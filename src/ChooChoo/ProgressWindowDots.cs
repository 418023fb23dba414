/*
 * Lays out a horizontal row of dot markers for the quests in a streak, with filled dots for
 * completed quests followed by empty ones, and moves a pointer to the dot of the current quest.
 * Init spawns the row. LighUpDot and the two pointer methods index into that row. ClearDots
 * empties it before a new row is built. Every spawned dot, including lit overlays, goes into one
 * list in spawn order.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

namespace ChooChoo
{
    public class ProgressWindowDots : MonoBehaviour
    {
        [SerializeField] private GameObject dotCompletePrefab = null;
        [SerializeField] private GameObject dotCompleteWithEffectPrefab = null;
        [SerializeField] private GameObject dotNotCompletePrefab = null;
        [SerializeField] private RectTransform pointerCurrentQuest = null;
        [SerializeField] private int distanceBetweenDots = 75;

        /// <summary>
        /// Init's dots come first, so index i is quest i; lit overlays are appended after them and
        /// do not shift those indexes.
        /// </summary>
        private readonly List<RectTransform> dots = new List<RectTransform>();
        
        /// <summary>
        /// Appends to any dots already in the list, so a reused window must be cleared first. The
        /// pointer starts on the first incomplete dot; when every quest is complete that index
        /// equals the dot count, so the move is logged and skipped.
        /// </summary>
        public void Init(int questsInStreak, int questsCompleted)
        {
            // Centers the row on x = 0 using integer math. For 3 dots 75 apart, 3/2 = 1 gives -75,
            // so the dots sit at -75, 0 and 75. For 4 dots, -150 plus 75/2 = 37 gives -113, so the
            // dots sit at -113, -38, 37 and 112.
            Vector2 position = new Vector2();
            position.x = -distanceBetweenDots * (questsInStreak / 2);
            if (questsInStreak % 2 == 0) position.x += distanceBetweenDots / 2;
            for (int i = 0; i < questsCompleted; i++)
            {
                SpawnDot(dotCompletePrefab, position);
                position.x += distanceBetweenDots;
            }
            for (int i = 0; i < questsInStreak - questsCompleted; i++)
            {
                SpawnDot(dotNotCompletePrefab, position);
                position.x += distanceBetweenDots;
            }
            MovePointerToDot(questsCompleted);
        }

        public void LighUpDot(int dotIndex)
        {
            // Only the upper bound is checked; the index must not be negative.
            if (dots.Count <= dotIndex)
            {
                Debug.Log("Tried to light up a dot with index out of bounds: " + dotIndex);
                return;
            }
            // Lays a completed-with-effect dot over the existing one instead of replacing it.
            SpawnDot(dotCompleteWithEffectPrefab, dots[dotIndex].anchoredPosition);
        }

        public void MovePointerToDot(int dotIndex)
        {
            if (dots.Count <= dotIndex)
            {
                Debug.Log("Tried to move dot pointer to dot with index out of bounds: " + dotIndex);
                return;
            }
            Vector3 newPosition = dots[dotIndex].anchoredPosition;
            // Keeps the pointer's own height and takes only the dot's x.
            newPosition.y = pointerCurrentQuest.anchoredPosition.y;
            pointerCurrentQuest.anchoredPosition = newPosition;
        }

        public void MovePointerToDotSmooth(int dotIndex)
        {
            if (dots.Count <= dotIndex)
            {
                Debug.Log("Tried to move dot pointer to dot with index out of bounds: " + dotIndex);
                return;
            }
            Vector3 newPosition = dots[dotIndex].anchoredPosition;
            newPosition.y = pointerCurrentQuest.anchoredPosition.y;
            // Tweens over one second instead of jumping.
            pointerCurrentQuest.DOAnchorPos(newPosition, 1f).SetEase(Ease.OutQuad);
        }

        public void ClearDots()
        {
            // Walks backward so that RemoveAt never shifts entries that have not been visited yet.
            for (int i = dots.Count - 1; i >= 0; i--)
            {
                Destroy(dots[i].gameObject);
                dots.RemoveAt(i);
            }
        }

        private void SpawnDot(GameObject prefab, Vector2 position)
        {
            // The prefab must carry a RectTransform. The dot is parented to this object, so its
            // anchoredPosition is relative to it.
            RectTransform dot = Instantiate(prefab, transform).GetComponent<RectTransform>();
            dot.anchoredPosition = position;
            dots.Add(dot);
        }
    }
}
