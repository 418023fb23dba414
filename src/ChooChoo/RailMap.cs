/*
 * Builds a map of dots joined by lines, placed under the first child of this object's first child,
 * and shows it once the game starts. Init turns on the map and pin, spawns the first batch through
 * AddDot, then starts RailMapMovement, which calls Clear, AddDot and PointReached on each tunnel
 * entry. AddDot fills Dots up to DotsToSpawn, builds the missing lines between neighbouring dots,
 * then raises DotsToSpawn by one, so each later call adds one dot and one line. Clear fades the
 * oldest dot and line pair only once Dots has grown past its starting size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    public class RailMap : MonoBehaviour
    {
        public int DotsToSpawn = 4;
        public float DotYDistance = 10;
        public Animator AnimatedDot;
        /// <summary>
        /// Index of the next dot and line pair to fade; it only grows, one step per Clear that gets
        /// past its size check.
        /// </summary>
        private int currentClearIndex = 0;
        /// <summary>
        /// Local position for the next dot: y climbs by DotYDistance per dot and x is rerolled each
        /// time, so the first dot sits at x 0.
        /// </summary>
        private Vector2 dotPosition;
        public GameObject DotPrefab;
        public GameObject DynamicMap;
        /// <summary>
        /// DotsToSpawn as set in the inspector, captured before AddDot starts raising it.
        /// </summary>
        private int initialDotsToSpawn;
        private LevelController levelController;
        private Vector2 linePosition;
        public GameObject LinePrefab;
        public GameObject MapPin;
        private Transform parent;
        private WaitForSeconds wait;
        public List<GameObject> Dots { get; private set; }
        private List<GameObject> Lines { get; set; }

        private void Awake()
        {
            // One cached one-second wait, shared by every FadeSegment run.
            wait = new WaitForSeconds(1);
            Dots = new List<GameObject>();
            Lines = new List<GameObject>();
            linePosition = Vector2.zero;
            dotPosition = Vector2.zero;

            initialDotsToSpawn = DotsToSpawn;
        }

        private void Start()
        {
            AnimatedDot.Play("MapDotIdle");
            MapPin.SetActive(false);
            DynamicMap.SetActive(false);
            // Shown and moving once the game starts; OnDestroy unsubscribes.
            GameController.Instance.OnGameStart += Init;
            levelController = FindObjectOfType<LevelController>();
        }

        private void Init()
        {
            MapPin.SetActive(true);
            DynamicMap.SetActive(true);
            // parent must be assigned before AddDot, which instantiates every dot and line under
            // it.
            parent = transform.GetChild(0).GetChild(0);
            AddDot();
            gameObject.GetComponentInChildren<RailMapMovement>().StartMoving();
        }

        public void Clear()
        {
            // Example: with DotsToSpawn 4, the first AddDot makes 4 dots and Clear returns; after
            // the next AddDot there are 5, so Clear fades pair 0.
            if (Dots.Count <= initialDotsToSpawn)
            {
                return;
            }
            StartCoroutine(FadeSegment(currentClearIndex));
            currentClearIndex++;
        }

        private IEnumerator FadeSegment(int index)
        {
            // The dot and line at one index fade together; Lines[index] joins Dots[index] to
            // Dots[index + 1].
            Dots[index].GetComponent<Animator>().Play("MapDotFade");
            Lines[index].GetComponent<Animator>().Play("MapDotFade");
            yield return wait;
            // Faded objects are deactivated but stay in both lists, so indexes used by Clear and
            // RailMapMovement keep matching.
            Dots[index].SetActive(false);
            Lines[index].SetActive(false);
        }

        public void AddDot()
        {
            for (var i = Dots.Count; i < DotsToSpawn; i++)
            {
                var spawned = Instantiate(DotPrefab, parent);
                spawned.transform.localPosition = dotPosition;
                Dots.Add(spawned);
                dotPosition.y += DotYDistance;
                // The int overload of Random.Range excludes its upper bound, so x falls between
                // -50 and 49.
                dotPosition.x = Random.Range(-50, 50);
            }

            // Line i - 1 joins Dots[i - 1] and Dots[i]; starting at Lines.Count + 1 skips lines
            // already built, leaving Lines one shorter than Dots.
            for (var i = Lines.Count + 1; i < DotsToSpawn; i++)
            {
                linePosition = (Dots[i - 1].transform.localPosition + Dots[i].transform.localPosition) / 2;
                var distance = Vector2.Distance(Dots[i - 1].transform.localPosition, Dots[i].transform.localPosition);
                var spawned = Instantiate(LinePrefab, parent);
                spawned.transform.localPosition = linePosition;
                Lines.Add(spawned);
                // Width 10, and a length of distance minus 28 centred on the midpoint, so each end
                // stops 14 units short of a dot centre.
                spawned.GetComponent<RectTransform>().sizeDelta = new Vector2(10, distance - 28);
                var degreeBetween = DegreeHelper.DegreeBetween(Dots[i - 1].transform.localPosition, Dots[i].transform.localPosition);
                spawned.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, degreeBetween);
            }
            // Raises the target so the next call spawns exactly one more dot and one more line.
            DotsToSpawn++;
        }

        public void PointReached()
        {
            AnimatedDot.Play("MapDot");
        }

        private void OnDestroy()
        {
            // Any exception thrown while unsubscribing is swallowed.
            try
            {
                GameController.Instance.OnGameStart -= Init;
            }
            catch { }
        }
    }
}
