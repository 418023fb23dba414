/*
 * One selectable cell of a block that carries a rail type and a position. Clicking it selects it
 * in the design manager, and it converts to and from a Rail for saving and loading.
 */
using ChooChoo;
using UnityEngine;
using UnityEngine.UI;
public class Slot : MonoBehaviour
{
    public int Id { get; private set; }
    public Rail.Type Type;
    public Color ColorSelected = Color.red;
    [Range(0, 1)]
    public float PowerUpChance;
    public Position Position { get; set; }

    private static int COUNT = 0;
    private Image img;
    private Color initialColor;
    private Text txt;
    
    private void Awake()
    {
        // Ids come from a static counter, so each slot created in this run gets a distinct id,
        // which DesignSchemeManager.SelectSlot uses to look it up.
        Id = COUNT;
        COUNT++;
        
        img = gameObject.GetComponent<Image>();
        
        initialColor = img.color;
        txt = gameObject.GetComponentInChildren<Text>();
    }

    public void Click()
    {
        DesignSchemeManager.Instance.SelectSlot(Id);
        // Highlighting must come after SelectSlot, because a plain click deactivates the previous
        // selection, which may include this slot.
        Activate();
    }

    public void Activate()
    {
        img.color = ColorSelected;
    }

    public void Deactivate()
    {
        img.color = initialColor;
    }

    public void SetType(Rail.Type type)
    {
        Type = type;
        txt.text = type.ToString();
    }

    public Rail ToRail()
    {
        // Empty slots return null so that Block.ToBlockPreset leaves them out.
        if (Type.Equals(Rail.Type.None))
            return null;
        return new Rail()
        {
            RailType = Type,
            Position = Position
        };
    }

    public void FromRail(Rail rail)
    {
        // A None rail leaves the slot's current type unchanged.
        if (rail.RailType.Equals(Rail.Type.None))
            return;

        Type = rail.RailType;
        txt.text = Type.ToString();
    }
}
