/*
 * Wraps the first Image on this object or its children and swaps its sprite; if there is no Image,
 * the object deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ChooChoo
{
    public class QuestRewardIcon : MonoBehaviour
    {
        private Image image;

        private void Awake()
        {
            image = gameObject.GetComponentInChildren<Image>();
            if (image == null)
            {
                Debug.Log("No award icon image found");
                gameObject.SetActive(false);
            }
        }

        public void ReplaceImage(Sprite newIcon)
        {
            image.sprite = newIcon;    
        }
    }
}
