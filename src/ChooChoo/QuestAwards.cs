/*
 * Holds an inspector-edited list of awards and returns one by index, returning null instead of
 * throwing when the index is outside the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    public class QuestAwards : MonoBehaviour
    {
        [SerializeField] private List<QuestAwardDetails> awards = null;
        
        public QuestAwardDetails GetAwardDetails(int index)
        {
            if (index >= awards.Count || index < 0) return null;
            return awards[index];
        }

        [System.Serializable]
        public class QuestAwardDetails
        {
            public Sprite awardIcon;
            public int awardId;
            public string awardName;
        }
    }
}
