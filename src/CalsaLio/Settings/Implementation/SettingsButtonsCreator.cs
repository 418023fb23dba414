/*
 * In Awake, builds the settings buttons from one prefab, attaching a different button type and
 * label to each copy, in sibling order.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Settings.API;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings.Implementation
{
	public class SettingsButtonsCreator : MonoBehaviour
	{
		[SerializeField] private ButtonOption buttonOption;
		[SerializeField] private RectTransform transformToRebuild;

		private void Awake()
		{
			Instantiate(buttonOption, transform).Init<AboutButton>("About");
			Instantiate(buttonOption, transform).Init<RestorePurchasesButton>("Restore purchases");
			Instantiate(buttonOption, transform).Init<ClearDataButton>("Clear data");
			Instantiate(buttonOption, transform).Init<PrivacyPolicyButton>("Privacy");
			
			// Forces the layout to update now, so the new buttons are sized and placed in the same
			// frame.
			LayoutRebuilder.ForceRebuildLayoutImmediate(transformToRebuild);
		}
	}
}
