/*
 * A button in the saved-designs list. Clicking it loads its preset into the design manager, writes
 * its name into the shared name field, unhighlights every item and then highlights itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LDListItem : MonoBehaviour
{
    public InputField LevelNameText { get; set; }
    public Color HighlightColor = new Color(0.17f, 0.73f, 1);

    public LevelDesignPreset LevelDesignPreset { get; set; }
    private Text buttonText;
    private LDLoadedDesigns loadedDesigns;

    private Image img;
    private Color initialColor;

    public string Name { get; private set; }

    private void Start()
    {
        img = gameObject.GetComponent<Image>();
        initialColor = img.color;
        loadedDesigns = gameObject.GetComponentInParent<LDLoadedDesigns>();
        buttonText = gameObject.GetComponentInChildren<Text>();
        // The label was set by LDLoadedDesigns.AddListItem, so Name holds the file name shown on
        // the button.
        Name = buttonText.text;
    }
    public void Click()
    {
        DesignSchemeManager.Instance.LoadLevelPreset(LevelDesignPreset);
        LevelNameText.text = Name;
        loadedDesigns.DisableAll();
        Activate();
    }

    public void Activate()
    {
        img.color = HighlightColor;
    }

    public void Deactivate()
    {
        img.color = initialColor;
    }
}
