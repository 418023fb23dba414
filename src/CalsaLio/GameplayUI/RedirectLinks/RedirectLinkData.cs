/*
 * Holds one redirect link per platform. Url returns the Android or iOS URL and an empty string
 * elsewhere, so IsAvailable is false on other platforms or when the matching URL is blank.
 */
using System;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.GameplayUI.RedirectLinks
{
  [Serializable]
  public struct RedirectLinkData
  {
    [SerializeField] private RedirectLinkType type;
    [SerializeField] private NullableColor customBackgroundColor;
    [SerializeField] private string androidUrl;
    [SerializeField] private string iOSUrl;
    [SerializeField] private Sprite icon;

    public RedirectLinkType Type => type;

    public NullableColor CustomBackgroundColor => customBackgroundColor;

    public string Url
    {
      get
      {
        switch (ApplicationUtil.Platform)
        {
          case RuntimePlatform.Android:
            return androidUrl;
          case RuntimePlatform.IPhonePlayer:
            return iOSUrl;
          default:
            return string.Empty;
        }
      }
    }

    public bool IsAvailable => !string.IsNullOrEmpty(Url);

    public Sprite Icon => icon;
  }
}
