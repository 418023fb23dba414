// Stand-in for UnityEngine.UI.Text: keeps the string and font settings; no layout is made.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public bool supportRichText = true;
        public bool resizeTextForBestFit;
        public float lineSpacing = 1f;
    }
}
