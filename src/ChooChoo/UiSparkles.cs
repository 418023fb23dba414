/*
 * Plays twinkling sparkles around a UI point. Init creates maxNumberOfSparkles hidden copies of
 * the sparkle image once. Each OnEnable then starts that many coroutine chains. Each chain takes
 * the next copy in turn, places it at a random spot with a random scale, and stretches its
 * animation to a random duration. After that duration it starts the next sparkle.
 */
using UnityEngine;

namespace ChooChoo
{

	public class UiSparkles : MonoBehaviour
	{
		[SerializeField]
		private GameObject sparkleImage;

		[Header("Duration")]
		[SerializeField]
		private float minDuration = 1f;

		[SerializeField]
		private float maxDuration = 3f;

		[Header("Position")]
		[SerializeField]
		private float maxX = 200f;

		[SerializeField]
		private float maxY = 200f;

		[SerializeField]
		private int maxNumberOfSparkles;

		private GameObject[] images;
		private bool isInitialized;
		private int currentImageIndex;

		private void Awake()
		{
			Init();
		}

		private void OnEnable()
		{
			Init();
			// Each call starts a chain that keeps going on its own, because every coroutine starts
			// the next one when it ends.
			for (int i = 0; i < maxNumberOfSparkles; i++)
			{
				ShowStar();
			}
		}

		private void Init()
		{
			// Guards against building the pool twice, since both Awake and OnEnable call this.
			if (isInitialized)
				return;

			images = new GameObject[maxNumberOfSparkles];
			for (int i = 0; i < maxNumberOfSparkles; i++)
			{
				var image = Instantiate(sparkleImage, transform);
				image.gameObject.SetActive(false);
				images[i] = image;
			}

			isInitialized = true;
		}

		private void ShowStar()
		{
			float duration = Random.Range(minDuration, maxDuration);
			StartCoroutine(ShowAndHideStar(duration));
		}

		System.Collections.IEnumerator ShowAndHideStar(float duration)
		{
			var sparkle = NextImage();

			// The offset lands between maxX and 4 × maxX away from the centre. For example, maxX
			// 200, a roll of 50 and sign -1 give 50 × -1 × 3 - 200 = -350.
			Vector2 newPosition = new Vector2(Random.Range(0f, maxX), Random.Range(0f, maxY));
			int randomSign = RandomSign();
			newPosition.x = newPosition.x * randomSign * 3f + maxX * randomSign;

			randomSign = RandomSign();
			newPosition.y = newPosition.y * randomSign * 3f + maxY * randomSign;

			// Switching off and on again restarts the animation on a reused copy.
			sparkle.SetActive(false);
			sparkle.SetActive(true);

			RectTransform rect = sparkle.GetComponent<RectTransform>();
			rect.anchoredPosition = newPosition;

			float newScale = Random.Range(0.2f, 1f);

			rect.localScale = new Vector2(newScale, newScale);

			var animator = sparkle.GetComponentInChildren<Animator>();

			// Duration 2 gives speed 0.5, so a one-second clip lasts two seconds.
			animator.speed = 1 / duration;

			// Waits 10% longer than the animation before reusing the slot.
			yield return new WaitForSeconds(duration * 1.1f);

			ShowStar();
		}

		GameObject NextImage()
		{
			// Wraps round-robin, so with more chains than copies a copy can be taken over while
			// still showing.
			if (currentImageIndex == images.Length)
				currentImageIndex = 0;


			return images[currentImageIndex++];
		}

		int RandomSign()
		{
			// A roll above 0.5 gives -1 and any other roll gives 1.
			return (Random.Range(0f, 1f) > 0.5f) ? -1 : 1;
		}
	}
}
