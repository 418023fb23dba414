/*
 * Makes a layout group refit whenever the text of the sibling legacy InputField changes. If no
 * group is assigned, it falls back to the nearest HorizontalLayoutGroup on this object or a
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI.InputUtils {
	[RequireComponent(typeof(InputField))]
	public class ScallableLayoutGroupInput : MonoBehaviour {
		[SerializeField] private LayoutGroup layoutGroup;

		private void Start() {
			TryFindLayoutGroup();
			AddListenerToInput();
		}

		private void TryFindLayoutGroup() {
			if (layoutGroup == null) {
				layoutGroup = GetComponentInParent<HorizontalLayoutGroup>();
			}
		}
		
		private void AddListenerToInput() {
			var inputField = GetComponent<InputField>();
			inputField.onValueChanged.AddListener(RefreshLayoutGroup);
		}

		private void RefreshLayoutGroup(string value) {
			// Toggling the group off and on marks its layout dirty, so it recalculates for the new
			// text.
			layoutGroup.enabled = false;
			layoutGroup.enabled = true;
		}
	}
}
