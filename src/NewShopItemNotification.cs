/*
 * Stores its game object in a static field on Awake so that NewShopItemIndicator can show or hide
 * it.
 */
using CalsaLio.API;
using UnityEngine;

public class NewShopItemNotification : MonoBehaviour
{
    public static GameObject ItemNotification;

    void Awake()
    {
        ItemNotification = gameObject;
    }

}
