/*
 * Creates the FirebaseAuth for HFirebaseApp's app on first access. Reset disposes it, so the next
 * access creates a new one.
 */
using Firebase.Auth;
using UnityEngine;

namespace CalsaLio.Firebase
{
	public static class HFirebaseAuth
	{
		private static FirebaseAuth instance;

		public static FirebaseAuth Instance
		{
			get
			{
				return instance ?? (instance = FirebaseAuth.GetAuth(HFirebaseApp.Instance));
			}
		}

		public static void Reset()
		{
			if (instance == null)
			{
				Debug.LogFormat("[FirebaseAuth] Instance is null.");
				return;
			}

			instance.Dispose();
			instance = null;
		}
	}
}
