/*
 * On click, opens the URL held in a StringVariable asset; the value is read at click time, so
 * asset changes apply to the next click.
 */
using CalsaLio.Strange;
using RoboRyanTron.Unite2017.Variables;

using UnityEngine;

namespace CalsaLio.Utils.UI {
	public class VariableUrlButton : HButton {
		[SerializeField] private StringVariable url;

		protected override void Start() {
			base.Start();
			MyButton.onClick.AddListener(OpenUrl);
		}

		private void OpenUrl() => Application.OpenURL(url.Value);
	}
}
