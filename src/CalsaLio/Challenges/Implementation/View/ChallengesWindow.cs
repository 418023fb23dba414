using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Challenges.Implementation.View
{
    /// <summary>
    /// List of challenges; its mediator adds one item per challenge.
    /// </summary>
    public class ChallengesWindow : Window
    {
        [SerializeField] private ChallengeItemButton itemPrefab;
        [SerializeField] private Transform list;

        public ChallengeItemButton AddItem() => Instantiate(itemPrefab, list);
    }
}
