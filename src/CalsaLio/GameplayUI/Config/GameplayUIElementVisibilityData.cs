/*
 * Serialized visibility settings for one UI element type, with an optional challenge-only
 * override.
 */
using System;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
	[Serializable]
	public class GameplayUIElementVisibilityData 
	{
		[SerializeField] private GameplayUIElementType type;
		
		[SerializeField] private VisibilityData 	visibilityData;
		[SerializeField] private bool 				overrideForChallenges;
		[SerializeField] private VisibilityData 	challengesVisibilityData;

		public GameplayUIElementVisibilityData(GameplayUIElementType type)
		{
			this.type = type;
		}
		
		public GameplayUIElementType Type => type;
		/// <summary>
		/// Challenge data wins only if a challenge is active and the override flag is set;
		/// otherwise default data is returned.
		/// </summary>
		public VisibilityData GetData(bool isChallengeActive) => isChallengeActive && overrideForChallenges ? challengesVisibilityData : visibilityData;
	}
}
