/*
 * On register, looks up the sprite for the view's type in the UI references config and assigns it.
 * A null sprite leaves the Image unchanged and logs a warning naming the type.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Utils
{
	public class UISpriteMediator : HMediator<UISprite>
	{
		[Inject] private IConfigService configService = null;

		public override void OnRegister()
		{
			GameplayUIReferencesConfig references = configService.GetConfig<GameplayUIReferencesConfig>();
			Sprite sprite = references.GetSpriteByType(View.Type);
	
			if (sprite != null)
			{
				View.SetSprite(sprite);
			}
			else
			{
				Debug.LogWarningFormat("[UISpriteMediator] Could not load sprite for: {0}", View.Type);
			}
		}

	}
}
