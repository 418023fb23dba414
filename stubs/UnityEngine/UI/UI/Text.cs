// Stand-in for UnityEngine.UI.Text: keeps the string; no layout is made.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";
    }
}
