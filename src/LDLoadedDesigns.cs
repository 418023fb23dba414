/*
 * Keeps the saved-design buttons. It labels each one, hands it the shared level-name field, and
 * can unhighlight them all at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LDLoadedDesigns : MonoBehaviour
{
    public List<LDListItem> ItemList;
    public InputField LevelNameText;
    private void Awake()
    {
        ItemList = new List<LDListItem>();
    }

    public void AddListItem(LDListItem item, string itemName)
    {
        item.GetComponentInChildren<Text>().text = itemName;
        item.LevelNameText = LevelNameText;
        ItemList.Add(item);
    }

    public void DisableAll()
    {
        ItemList.ForEach(i => i.Deactivate());
    }
}
