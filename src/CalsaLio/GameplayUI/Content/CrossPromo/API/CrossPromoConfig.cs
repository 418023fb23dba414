/*
 * Holds the cross-promotion on/off flag and the list of candidate games, which CrossPromoModel
 * receives through Setup and then steps through.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Content.CrossPromo.API
{
  [CreateAssetMenu(fileName = "CrossPromoConfig", menuName = "CalsaLio/Redirect/CrossPromoConfig")]
  public class CrossPromoConfig : AbstractConfig
  {
    [SerializeField] private bool isEnabled;
    /// <summary>
    /// Order matters here, because CrossPromoModel starts at the first entry and then moves forward
    /// with wrap-around.
    /// </summary>
    [SerializeField] private List<CrossPromoGame> games = new List<CrossPromoGame>();

    public bool IsEnabled => isEnabled;

    public List<CrossPromoGame> Games => games;
  }
}
