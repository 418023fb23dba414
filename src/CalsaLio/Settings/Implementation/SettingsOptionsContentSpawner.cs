/*
 * On Start, fills this transform with the sound and music toggles, a separator and the ads
 * personalization toggle, in that sibling order. Each toggle gets its switch type, icon and label.
 */
using CalsaLio.Settings.API;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings.Implementation
{
	public class SettingsOptionsContentSpawner : MonoBehaviour
	{
		[SerializeField] private ToggleOption toggleOptionPrefab;
		[SerializeField] private SettingOptionBase separator;
		
		[SerializeField] private Sprite soundSprite;
		[SerializeField] private Sprite musicSprite;
		[SerializeField] private Sprite adsConsentSprite;

		[SerializeField] private RectTransform transformToRebuild;

		private void Start()
		{
			Instantiate(toggleOptionPrefab, transform).Init<SfxSwitch>(soundSprite, "Sound");
			Instantiate(toggleOptionPrefab, transform).Init<MusicSwitch>(musicSprite, "Music");
			Instantiate(separator, transform);
			Instantiate(toggleOptionPrefab, transform).Init<AdsConsentSwitch>(adsConsentSprite, "Personalize ads");
			
			// Rebuilds the layout immediately so the spawned rows get their sizes at once rather
			// than on a later layout pass.
			LayoutRebuilder.ForceRebuildLayoutImmediate(transformToRebuild);
		}
	}
}
