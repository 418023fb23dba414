/*
 * Shows the first child as a prompt when the game continues. A click hides it and starts the timer
 * unless the latest pause event reported a pause.
 */
using CalsaLio.API;
using UnityEngine;

public class WaitAfterContinue : MonoBehaviour
{
	[SerializeField]
	private ChooChoo.Timer timer;

	private GameObject child;
	/// <summary>
	/// Holds the value from the most recent OnGamePause event.
	/// </summary>
	private bool isPaused;

	private void Start()
	{
		child = transform.GetChild(0).gameObject;
		HApi.Gameplay.OnGameContinue += Show;
		HApi.Gameplay.OnGamePause += OnPause;
	}

	private void Show()
	{
		child.SetActive(true);
	}

	public void OnClick()
	{
		// The timer is not restarted while paused, but the prompt still hides.
		if (!isPaused)
		{
			timer.StartTime();
		}
		child.SetActive(false);
	}

	private void OnPause(bool isPaused)
	{
		this.isPaused = isPaused;
	}

	private void OnDestroy()
	{
		HApi.Gameplay.OnGameContinue -= Show;
		HApi.Gameplay.OnGamePause -= OnPause;
	}
}
