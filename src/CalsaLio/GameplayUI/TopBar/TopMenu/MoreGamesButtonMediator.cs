/*
 * On register, finds the first redirect link of the more-games type in the redirect links config
 * and keeps its URL when it is not empty. Clicks open that URL and do nothing when none was kept.
 */
using System.Linq;
using CalsaLio.Config;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
	public class MoreGamesButtonMediator : HButtonMediator<HButton>
	{
		#region Dependencies

		[Inject] private IConfigService configService = null;

		#endregion

		/// <summary>
		/// Stays null unless a non-empty URL is found; OnClick uses that null as its only guard.
		/// </summary>
		private string link = null;

		public override void OnRegister()
		{
			base.OnRegister();
			RedirectLinkData redirect = configService.GetConfig<RedirectLinksConfig>().Links
				.FirstOrDefault(x => x.Type == RedirectLinkType.MoreFenroVioGames);
			if (redirect.Url.IsNotEmpty())
			{
				link = redirect.Url;
			}
		}
		
		protected override void OnClick()
		{
			if (link != null)
			{
				Application.OpenURL(link);
			}
		}

	}
}
