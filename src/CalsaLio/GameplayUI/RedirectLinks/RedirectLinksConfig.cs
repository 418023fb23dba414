/*
 * Inspector-edited array of redirect links, read through the config service.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.RedirectLinks
{
  [CreateAssetMenu(fileName = "RedirectLinksConfig", menuName = "CalsaLio/Redirect/RedirectLinksConfig")]
  public class RedirectLinksConfig : AbstractConfig
  {
    [SerializeField] private RedirectLinkData[] links;
    public RedirectLinkData[] Links => links;
  }
}
