using TMPro;

using UnityEngine;
using UnityEngine.EventSystems;

namespace CalsaLio.Utils.TextLinks {
	public class LinkController : MonoBehaviour, IPointerClickHandler {
		[SerializeField] private TMP_Text textWithLinks;
		[SerializeField] private TextLinksData textLinksData;

		/// <summary>
		/// Opens the URL mapped to the clicked TMP link ID; IDs with no mapping are ignored.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) {

			// find which link corresponds to the position and store it's index in linkIndex variable
			var linkIndex = TMP_TextUtilities.FindIntersectingLink(textWithLinks, eventData.pressPosition, null);
			if (linkIndex == -1) {
				return; // no link was clicked, so do nothing
			}

			var linkInfo = textWithLinks.textInfo.linkInfo[linkIndex];
			// The first mapping whose key equals the link ID wins; duplicate mappings after it are
			// never used.
			var linkData = textLinksData.LinkMappings.Find(x => x.Mapping == linkInfo.GetLinkID());
			if (linkData == null) {
				return;
			}

			Application.OpenURL(linkData.URL);
		}
	}
}
