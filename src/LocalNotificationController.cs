/*
 * On iOS only, keeps this component alive across scene loads and saves a token string passed to it
 * in PlayerPrefs under "TOKEN". On any other platform the component removes itself in Awake.
 */
using UnityEngine;

public class LocalNotificationController : MonoBehaviour
{
    #region PUBLIC_VARIABLES

    #endregion

    #region PRIVATE_VARIABLES

    #endregion

    #region UNITY_CALLBACKS
    void Awake()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            // Destroys only this component, not its GameObject; the return skips
            // DontDestroyOnLoad.
            Destroy(this);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }

    #endregion

    #region PUBLIC_FUNCTIONS
    public void GetAccessTokenForRemoteNotification(string accesstoken)
    {
        PlayerPrefs.SetString("TOKEN", accesstoken);
    }
    void OnApplicationPause(bool isPause)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
            return;

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("SSN")))
            return;

        if (isPause && PlayerPrefs.GetString("NOTI").Equals("OFF"))
            return;
    }
    #endregion
}
