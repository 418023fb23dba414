/*
 * Fills a retention bonus window with the icon given at construction, or hides it through the
 * window model when no icon was supplied. The parameterless constructor leaves the readonly icon
 * null, so windows built with it are hidden.
 */
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusWindowConstructor : IWindowConstructor<RetentionBonusWindow>
    {
        [Inject] private IWindowModel windowModel;
        
        private readonly Sprite icon;
        
        public RetentionBonusWindowConstructor()
        {
        }
        
        public RetentionBonusWindowConstructor(Sprite icon)
        {
            this.icon = icon;
        }
        
        public void Construct(RetentionBonusWindow window)
        {
            if (icon == null)
            {
                windowModel.Hide(window);
                return;
            }
            
            window.SetIcon(icon);
        }
    }
}
