/*
 * Caches the TextMeshPro on the same object and lets other code replace its text through the
 * write-only Text property.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace ChooChoo
{
    public class InGameMessage : MonoBehaviour
    {
        TextMeshPro tmp;
        /// <summary>
        /// Can only be used after Start has cached tmp.
        /// </summary>
        public string Text { set { tmp.text = value; } }

        void Start()
        {
            tmp = GetComponent<TextMeshPro>();
        }
    }
}
