/*
 * Hides a serialized object at start and shows it when the game controller raises its start event,
 * skipping the object when its reference is missing or destroyed.
 */
using ChooChoo;
using UnityEngine;

public class Enabler : MonoBehaviour {
    [SerializeField]
    GameObject objectToEnableOnGameStart;
    // Use this for initialization
    void Start() {
        GameController.Instance.OnGameStart += OnGameStart;
        objectToEnableOnGameStart.SetActive(false);
    }

    private void OnGameStart() {
        if(objectToEnableOnGameStart == null) {
            return;
        }
        objectToEnableOnGameStart.SetActive(true);
    }
}
