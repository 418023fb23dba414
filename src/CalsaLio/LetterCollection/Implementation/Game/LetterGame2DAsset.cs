/*
 * A 2D letter pickup that shows its letter in a TextMeshPro text and its tint on a sprite;
 * touching any 2D trigger collects the letter and then destroys the object.
 */
using System.Linq;
using TMPro;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Game
{
    public class LetterGame2DAsset : LetterGameBaseAsset
    {
        [SerializeField] private TextMeshPro text;
        [SerializeField] private SpriteRenderer background;

        public override char Letter
        {
            get => text.text.First();
            set => text.text = value.ToString();
        }
        public override Color BackgroundColor { set => background.color = value; }

        public override void Collect()
        {
            base.Collect();
            Destroy(gameObject);
        }

        protected void OnTriggerEnter2D(Collider2D other)
        {
            Collect();
        }
    }
}
