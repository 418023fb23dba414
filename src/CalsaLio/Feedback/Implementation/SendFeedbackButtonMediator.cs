using CalsaLio.Feedback.API;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Feedback.Implementation
{
	public class SendFeedbackButtonMediator : HButtonMediator<SendFeedbackButton>
	{
		private const string EMAIL_ADRESS = "feedback@games.example";
		private const string SUBJECT = "Feedback to ";
		private const string BODY = "We always strive to make perfect games, so if there’s anything that bothers you, or any bugs that have impacted your experience, be sure to describe it in as much detail as possible here: \n\n";

		protected override void OnClick()
		{
			// The game name from the bundle id is appended to the subject.
			SendEmail(EMAIL_ADRESS, SUBJECT + GameName.FromBundleID, BODY);
		}

		/// <summary>
		/// Sends an email
		/// </summary>
		/// <param name='emailAdress'>
		/// Email address where the email should be sent to
		/// </param>
		/// <param name='subject'>
		/// Subject of the email
		/// </param>
		/// <param name='body'>
		/// Text of the email
		/// </param>
		private static void SendEmail(string emailAdress = "", string subject = "", string body = "")
		{
			// Subject and body must be escaped or spaces and line breaks would break the mailto
			// link.
			subject = EscapeURL(subject);
			body = EscapeURL(body);
			string mail = $"mailto:{emailAdress}?subject={subject}&body={body}";
			Application.OpenURL(mail);
		}

		/// <summary>
		/// Escapes a string for use in a URL, using %20 instead of plus signs for spaces.
		/// </summary>
		/// <param name='url'>
		/// String of URL to be escaped.
		/// </param>
		private static string EscapeURL(string url)
		{
			// The escape turns spaces into "+", which mail clients may show literally, so they
			// become "%20", e.g. "a b" becomes "a%20b".
			return WWW.EscapeURL(url).Replace("+", "%20");
		}
	}
}
