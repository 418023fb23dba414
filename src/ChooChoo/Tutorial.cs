/*
 * Shows the first child as a hint a short delay after the game starts. It hides the hint on any
 * swipe, game over or pause.
 */
using CalsaLio.API;
using UnityEngine;

namespace ChooChoo
{
	public class Tutorial : MonoBehaviour
	{
		[SerializeField]
		private float delay = 0.5f;

		private void Start()
		{
			GameController.Instance.OnGameStart += InvokeShow;
			GameController.Instance.OnGameOver += HideOnGameOver;
			HApi.Gameplay.OnGamePause += HideOnPause;
			CustomInput.Instance.TouchInput.OnSwipe += Hide;
		}

		private void Show()
		{
			// Skips showing when the game ended during the delay.
			if (GameController.Instance.IsGameOver)
				return;

			transform.GetChild(0).gameObject.SetActive(true);
		}

		private void InvokeShow()
		{
			// Invoked by method name, so Show must keep its name.
			Invoke("Show", delay);
		}

		private void Hide()
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}

		private void HideOnGameOver(bool isGameOver)
		{
			Hide();
		}

		private void HideOnPause(bool isPaused)
		{
			Hide();
		}

		private void OnDestroy()
		{
			// Any exception while unsubscribing is ignored so destruction continues.
			try
			{
				CustomInput.Instance.TouchInput.OnSwipe -= Hide;
				GameController.Instance.OnGameStart -= InvokeShow;
				GameController.Instance.OnGameOver -= HideOnGameOver;
				HApi.Gameplay.OnGamePause -= HideOnPause;
			}
			catch {}
		}
	}
}
