/*
 * Holds the editor-assigned assets for the letter quest: the letter prefab that LetterQuestModel
 * instantiates, a button colour, and the letter visualisation whose collected background colour
 * tints each spawned letter.
 */
using CalsaLio.Config;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Game;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Config
{
    [CreateAssetMenu(fileName = "LetterQuestAssetsConfig", menuName = "CalsaLio/LetterQuest/LetterQuestAssetsConfig")]
    public class LetterQuestAssetsConfig : AbstractConfig
    {
        [SerializeField] private LetterGameBaseAsset letterGameAsset;

        [Header("Visualisation")]
        [SerializeField] private Color buttonColor;
        [SerializeField] private LetterVisualisation letterVisualisation;

        public LetterGameBaseAsset LetterGameAsset => letterGameAsset;
        public Color ButtonColor => buttonColor;
        public LetterVisualisation LetterVisualisation => letterVisualisation;
    }
}
