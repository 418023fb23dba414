/*
 * Swaps the train model for the customization item the player has chosen in the "Trains" shop
 * category. In Start it finds the model holder under the TrainAnimation, subscribes to item
 * activation, and applies the item already active. Each change destroys the current model and
 * spawns the matching skin prefab at the same local position.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using UnityEngine;

namespace ChooChoo
{
	public class TrainSkinManager : MonoBehaviour
	{
		private const string categoryName = "Trains";

		private Transform trainModelParent;
		public List<TrainSkin> TrainSkins;

		private void Start()
		{
			trainModelParent = gameObject.GetComponentInChildren<TrainAnimation>().transform.GetChild(0);
			HApi.Economy.OnCustomizationItemActivated += UpdateModel;

			string skin = HApi.Economy.GetActiveCustomizationItemID(categoryName);
			// An active item ID of "0" leaves the model already in the scene untouched.
			if (!skin.Equals("0"))
				UpdateModel(int.Parse(skin));
		}

		private void UpdateModel(int skinIndex)
		{
			// Guards by count, e.g. 3 skins and index 3 gives 3 < 4, so it logs and returns.
			if (TrainSkins.Count < skinIndex + 1)
			{
				Debug.Log("Skin index from shop higher than skin count");
				return;
			}

			Transform trainModel = trainModelParent.GetChild(0);
			Vector3 originalPosition = trainModel.localPosition;
			Destroy(trainModel.gameObject);

			// The prefab is picked by its skinId, not by its position in the list.
			SpawnHelper.SpawnObj(TrainSkins.FirstOrDefault(t => t.skinId == skinIndex).gameObject, trainModelParent, originalPosition);
		}

		/// <summary>
		/// Shop events carry the ID as a string, which is parsed before going through the same
		/// path.
		/// </summary>
		private void UpdateModel(CustomizationID id)
		{
			int skinIndex = int.Parse(id.itemID);
			UpdateModel(skinIndex);
		}

		private void OnDestroy()
		{
			HApi.Economy.OnCustomizationItemActivated -= UpdateModel;
		}
	}
}
