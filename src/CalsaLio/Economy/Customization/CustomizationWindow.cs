/*
 * Window holding the prefabs and the list parent that the customization window constructor fills
 * in.
 */
using CalsaLio.Windows;
using TMPro;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationWindow : Window
    {
        public TMP_Text categoryTitlePrefab;
        public CustomizationCategoryView itemsCategoryPrefab;
        public Transform listTransform;
    }
}
