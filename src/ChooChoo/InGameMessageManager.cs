using System.Collections;
using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// Scene singleton that shows floating texts in the world, e.g. the points of a pickup.
    /// </summary>
    public class InGameMessageManager : MonoBehaviour
    {
        public static InGameMessageManager Instance;

        public InGameMessage MessagePrefab;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Shows text at position for the given seconds.
        /// </summary>
        public void ShowMessage(string text, Vector3 position, float seconds)
        {
            StartCoroutine(Show(text, position, seconds));
        }

        IEnumerator Show(string text, Vector3 position, float seconds)
        {
            var message = Instantiate(MessagePrefab, position, Quaternion.identity);
            // InGameMessage finds its text component in Start, which runs before the next frame.
            yield return null;
            message.Text = text;
            Destroy(message.gameObject, seconds);
        }
    }
}
