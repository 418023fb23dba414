/*
 * Base for spawned letter pickups: collecting passes the displayed letter to the gameplay API, and
 * subclasses decide how the letter and background are shown.
 */
using CalsaLio.API;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Game
{
    public abstract class LetterGameBaseAsset : MonoBehaviour
    {
        public abstract char Letter { get; set; }
        public abstract Color BackgroundColor { set; }
        
        public virtual void Collect()
        {
            HApi.Gameplay.CollectLetter(Letter);
        }
    }
}
