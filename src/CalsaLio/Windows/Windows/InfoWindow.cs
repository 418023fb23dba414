using TMPro;
using UnityEngine;

namespace CalsaLio.Windows.Windows
{
	/// <summary>
	/// Message window with a title, a text and one button that closes it.
	/// </summary>
	public class InfoWindow : Window
	{
		[SerializeField] private TMP_Text titleText = null;
		[SerializeField] private TMP_Text contentText = null;
		[SerializeField] private TMP_Text buttonText = null;

		public void InitWindow(string title, string content, string button)
		{
			titleText.text = title;
			contentText.text = content;
			buttonText.text = button;
		}
	}
}
