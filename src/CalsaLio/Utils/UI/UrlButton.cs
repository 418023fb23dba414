/*
 * On click, opens the serialized URL with Application.OpenURL; the listener is added after
 * HButton's own Start runs.
 */
using CalsaLio.Strange;

using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI {
	[RequireComponent(typeof(Button))]
	public class UrlButton : HButton {
		[SerializeField] protected string url;

		protected override void Start() {
			base.Start();
			MyButton.onClick.AddListener(OpenUrl);
		}

		private void OpenUrl() => Application.OpenURL(url);
	}
}
