/*
 * On Android, starts or stops a native alarm through a Java class. Going to the background
 * requests it, returning to the foreground stops it, and the same SetNotification runs whenever
 * PoolEventManager raises OnSetLocalNotification. If "NOTI" holds "OFF", neither start nor stop
 * happens.
 */
using UnityEngine;

public class LocalNotificationControllerAndroid : MonoBehaviour
{
    #region PUBLIC_VARIABLES

    #endregion

    #region PRIVATE_VARIABLES
    AndroidJavaObject nativeObj;

    #endregion

    #region UNITY_CALLBACKS
    void Awake()
    {
        if (Application.platform != RuntimePlatform.Android)
            Destroy(this);
    }

    void OnEnable()
    {
        PoolEventManager.OnSetLocalNotification += SetNotification;
    }

    void OnDisable()
    {
        PoolEventManager.OnSetLocalNotification -= SetNotification;
    }

    void SetNotification(bool isSet)
    {
        if (PlayerPrefs.GetString("NOTI").Equals("OFF"))
            return;

        // Created on first use and reused for later calls.
        if (nativeObj == null)
        {
            nativeObj = new AndroidJavaObject("com.macaronics.notification.AlarmReceiver");
        }

        if (isSet)
        {
            int CurrentHour = System.DateTime.Now.Hour;
            string amPm = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:tt}", System.DateTime.Now);
            // Hour runs 0-23, so this passes only from 09:00 to 09:59, where "tt" in the invariant
            // culture gives "AM". Pausing at 09:40 starts the alarm; pausing at 21:40 gives hour
            // 21 and schedules nothing.
            if (CurrentHour.Equals(9))
            {
                if (amPm.Equals("AM") || amPm.Equals("am"))
                {
                    string notificationText = "Join me on classic 8 Ball Pool Game!!";
                    nativeObj.CallStatic("startAlarm", "Pelravo Pool", "Pelravo Pool", notificationText, 50);
                }
            }
        }
        else
        {
            // Runs on resume; with "NOTI" set to "OFF" the early return above skips this stop as
            // well.
            nativeObj.CallStatic("stopAlarm");
        }
    }

    void OnApplicationPause(bool isPause)
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        if (isPause)
        {
            SetNotification(true);
            
        }
        else
        {
            SetNotification(false);
        }

    }
    #endregion

    #region PUBLIC_FUNCTIONS

    #endregion

    #region PRIVATE_FUNCTIONS

    #endregion


}
