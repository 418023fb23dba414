/*
 * Sets the text of the Text component on the same object, cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardTitle : MonoBehaviour
{
    private Text txt;

    private void Awake()
    {
        txt = gameObject.GetComponent<Text>();
    }

    public void SetTitle(string newTitle)
    {
        txt.text = newTitle;
    }
}
