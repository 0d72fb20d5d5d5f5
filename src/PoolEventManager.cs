/*
 * Static event hub: each static method raises its matching event only when at least one handler is
 * subscribed, so senders need no reference to listeners. Handlers run synchronously, and static
 * events hold their subscribers until they unsubscribe, as Playing_Ui does in OnDisable.
 */
using UnityEngine;
using System;

public class PoolEventManager : MonoBehaviour
{

    public static event Action<long> OnUpdateCoins;
    public static event Action<string> OnUpdateProfile;
    public static event Action<Sprite> OnUpdateUserIcon;
    public static event Action<string> OnUpdateName;

    public static event Action<string> OnDisableCellsPC;
    public static event Action<string> OnDeSelectCellsPC;
    public static event Action<bool> OnSetLocalNotification;

    public static PoolEventManager Inst;

    /// <summary>
    /// The null check skips raising when nobody listens, because invoking a null delegate throws.
    /// </summary>
    public static void UpdateCoins(long coins)
    {
        if (OnUpdateCoins != null)
        {
            OnUpdateCoins(coins);
        }
    }
    public static void UpdateProfile(string profile)
    {
        if (OnUpdateProfile != null)
        {
            OnUpdateProfile(profile);
        }
    }
    public static void UpdateUserIcon(Sprite sprite)
    {
        if (OnUpdateUserIcon != null)
        {
            OnUpdateUserIcon(sprite);
        }
    }

    public static void UpdateName(string name)
    {
        if (OnUpdateName != null)
        {
            OnUpdateName(name);
        }
    }

    public static void DisableCellPC(string val)
    {
        if (OnDisableCellsPC != null)
        {
            OnDisableCellsPC(val);
        }
    }

    public static void DeselectCellPC(string val)
    {
        if (OnDeSelectCellsPC != null)
        {
            OnDeSelectCellsPC(val);
        }
    }

    public static void SetLocalNotification(bool val)
    {
        if (OnSetLocalNotification != null)
        {
            OnSetLocalNotification(val);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
