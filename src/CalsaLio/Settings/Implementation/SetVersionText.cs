/*
 * On Start, writes "Version " followed by the application version into the attached text.
 */
using TMPro;
using UnityEngine;

namespace CalsaLio.Settings.Implementation
{
	[RequireComponent(typeof(TMP_Text))]
	public class SetVersionText : MonoBehaviour
	{
		private void Start()
		{
			GetComponent<TMP_Text>().text = $"Version {Application.version}";
		}
	}
}
