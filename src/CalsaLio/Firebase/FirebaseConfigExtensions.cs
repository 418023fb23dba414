/*
 * Converts a FirebaseConfig into Firebase AppOptions, reading only its production entry.
 */
using System;

namespace CalsaLio.Firebase
{
	public static class FirebaseConfigExtensions
	{
		public static global::Firebase.AppOptions GetFirebaseAppOptions(this FirebaseConfig config)
		{
			return GetFirebaseAppOptions(config.production);
		}

		private static global::Firebase.AppOptions GetFirebaseAppOptions(FirebaseProjectConfig projectConfig)
		{
			return new global::Firebase.AppOptions
			{
				// The Uri constructor throws on a null or malformed databaseURL;
				// HFirebaseApp.Create catches and logs that exception.
				DatabaseUrl = new Uri(projectConfig.databaseURL),
				ApiKey = projectConfig.apiKey,
				ProjectId = projectConfig.projectID
			};
		}
	}
}
