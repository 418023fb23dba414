/*
 * Shows the first child after showAfterSeconds, unless the game has already started or ended by
 * then, and hides it when the game starts.
 */
using UnityEngine;

public class TapToStart : MonoBehaviour
{
    [SerializeField]
    private float showAfterSeconds = 0;

    private GameObject child;

    private void Start()
    {
        child = transform.GetChild(0).gameObject;
        Invoke("Show", showAfterSeconds);
        ChooChoo.GameController.Instance.OnGameStart += Hide;
    }

    private void Show()
    {
        // This check covers a delay that runs out after the game has begun or finished.
        if (ChooChoo.GameController.Instance.IsGameStarted ||
            ChooChoo.GameController.Instance.IsGameOver)
        {
            return;
        }
        child.SetActive(true);
    }

    private void Hide()
    {
        child.SetActive(false);
    }
}
