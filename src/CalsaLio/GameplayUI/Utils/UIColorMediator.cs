/*
 * On register, looks up a color for the view's type in the UI view config. It applies the color
 * only when TryGetColor finds one; otherwise the Graphic keeps its own color.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Utils
{
	public class UIColorMediator : HMediator<UIColor>
	{
		#region Dependencies

		[Inject] private IConfigService configService = null;

		#endregion
		
		public override void OnRegister()
		{
			GameplayUIViewConfig colorsConfig = configService.GetConfig<GameplayUIViewConfig>();
			UnityEngine.Color color;
			if (colorsConfig.TryGetColor(View.Type, out color))
			{
				View.SetColor(color);
			}
		}
	}
}
