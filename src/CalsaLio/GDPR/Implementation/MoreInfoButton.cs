/*
 * Button that toggles a FadeInOutInfo panel and swaps its label between the more-info and
 * less-info texts. Start adds the toggle listener and chooses the label from the panel's current
 * active state. Each click then fades the panel out if it is active, or in if it is not.
 */
using TMPro;
using UnityEngine;

namespace CalsaLio.GDPR.Implementation
{
	public class MoreInfoButton : Strange.HButton
	{
		private const string MORE_INFO_TEXT = "I WANT MORE INFO";
		private const string LESS_INFO_TEXT = "I WANT LESS INFO";
		
		[SerializeField] protected FadeInOutInfo target = null;
		[SerializeField] private TMP_Text text = null;	
		
		protected override void Start()
		{
			base.Start();
			MyButton.onClick.AddListener(Toggle);
			// The panel's Awake collapses it but leaves it active, so an initially active panel
			// starts with the less-info label.
			SetText(target.gameObject.activeSelf ? LESS_INFO_TEXT : MORE_INFO_TEXT);
		}

		private void Toggle()
		{
			if (target.gameObject.activeSelf)
			{
				target.FadeOut();
				SetText(MORE_INFO_TEXT);
			}
			else
			{
				target.FadeIn();
				SetText(LESS_INFO_TEXT);
			}
		}

		private void SetText(string newText) => text.text = newText;

	}
}
