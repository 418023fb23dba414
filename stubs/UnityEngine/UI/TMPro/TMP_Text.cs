// Stand-in for TMPro.TMP_Text, TextMeshProUGUI and TextMeshPro: keep the string.
// Nothing is laid out; textInfo only lists the <link="id">…</link> tags of the text (parsed when read).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        private static readonly Regex Tag = new Regex(@"</?[A-Za-z#][^<>]*>");
        private static readonly Regex Link = new Regex("<link(?:=\"([^\"]*)\"|='([^']*)'|=([^>]*))?>(.*?)</link>", RegexOptions.Singleline);

        public string text = "";
        public bool richText = true;

        private TMP_TextInfo info;
        private string parsedFrom;

        public bool havePropertiesChanged { get; set; }

        public TMP_TextInfo textInfo
        {
            get
            {
                if (info == null || parsedFrom != text)
                {
                    ForceMeshUpdate();
                }

                return info;
            }
        }

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
            parsedFrom = text;
            var links = new List<TMP_LinkInfo>();
            if (richText && text != null)
            {
                foreach (Match match in Link.Matches(text))
                {
                    string id = match.Groups[1].Success ? match.Groups[1].Value
                        : match.Groups[2].Success ? match.Groups[2].Value
                        : match.Groups[3].Value;
                    links.Add(new TMP_LinkInfo(this, id, Tag.Replace(match.Groups[4].Value, "")));
                }
            }

            info = new TMP_TextInfo { linkInfo = links.ToArray(), linkCount = links.Count };
            havePropertiesChanged = false;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
        public int linkCount;
    }

    public struct TMP_LinkInfo
    {
        public TMP_Text textComponent;

        private readonly string id;
        private readonly string linkText;

        internal TMP_LinkInfo(TMP_Text textComponent, string id, string linkText)
        {
            this.textComponent = textComponent;
            this.id = id;
            this.linkText = linkText;
        }

        public string GetLinkID()
        {
            return id ?? "";
        }
    }

    public static class TMP_TextUtilities
    {
        // There is no layout, so no position can be tested against the characters: a text with
        // exactly one link counts as hit on that link (index 0); otherwise nothing is hit.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            return text.textInfo.linkCount == 1 ? 0 : -1;
        }
    }
}
