/*
 * Plays a delayed whistle and a looping train sound at start. It stops or restarts the loop on
 * game over and pause through one shared handler.
 */
using ChooChoo.Audio;
using CalsaLio.API;
using UnityEngine;

namespace ChooChoo
{
	public class TrainSound : MonoBehaviour
	{
		[SerializeField]
		private AudioClip trainLoopClip;

		private AudioSource trainLoopAudioSource;


		[SerializeField]
		private float volume = 0.5f;

		private void Start()
		{
			// Invoked by method name, so renaming PlayChooChooSound silently stops the whistle.
			Invoke("PlayChooChooSound", 0.5f);

			PlayTrainLoop();

			GameController.Instance.OnGameOver += Toggle;
			HApi.Gameplay.OnGamePause += Toggle;
		}

		/// <summary>
		/// Serves both game over and pause: true stops the loop, false starts a new one.
		/// </summary>
		private void Toggle(bool isGameOver)
		{
			if(isGameOver)
			{
				trainLoopAudioSource.loop = false;
				trainLoopAudioSource.Stop();
			}
			else
			{
				PlayTrainLoop();
			}
		}

		private void PlayChooChooSound()
		{
			AudioController.Instance.PlaySound(SoundType.ChooChoo);
		}

		private void PlayTrainLoop()
		{
			// Each call takes a fresh source from AudioController rather than reusing the previous
			// one.
			trainLoopAudioSource = AudioController.Instance.GetEmptyAudioSource();
			trainLoopAudioSource.clip = trainLoopClip;
			trainLoopAudioSource.loop = true;
			trainLoopAudioSource.volume = volume;
			trainLoopAudioSource.Play();
		}

		private void OnDestroy()
		{
			// Any exception from unsubscribing is ignored so destruction continues.
			try
			{
				GameController.Instance.OnGameOver -= Toggle;
				HApi.Gameplay.OnGamePause -= Toggle;
			}
			catch{}
		}
	}
}
