/*
 * Tracks connection quality in static fields. A polling coroutine checks a reply flag every two
 * realtime seconds and sets Speed and RespTime from the result.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NetworkCheck : MonoBehaviour
{
    #region PUBLIC_VARIABLES
    public static float RespTime;        //server response time
    public static int Speed;             //ping speed
    public static bool IsInternetConnection;
    #endregion

    #region PRIVATE_VARIABLES
    private int MissCounter;
    private bool isPongReceived;
    #endregion

    #region UNITY_CALLBACKS
    void Awake()
    {
        IsInternetConnection = false;
    }

    void Start()
    {
        Speed = 1;
    }
    #endregion

    #region HANDLER
    IEnumerator CheckInternetSpeed()
    {
        yield return new WaitForSecondsRealtime(1);

        while (true)
        {
            isPongReceived = false;
            float wait = 2;
            int miss_count = 2;

            // Realtime waits are unaffected by Time.timeScale.
            yield return new WaitForSecondsRealtime(wait);

            if (isPongReceived)
            {
                Speed = 1;
                MissCounter = 0;

                RespTime = 0;
            }
            else
            {
                MissCounter++;

                // Needs more than two consecutive misses. After the 1 s delay, checks fall at
                // about 3, 5 and 7 s, so three misses in a row drop Speed to 0 at the third. A
                // single received reply resets the count and sets Speed back to 1.
                if (MissCounter > miss_count)
                {
                    Speed = 0;
                }

                RespTime = 100;
            }
        }
    }
    #endregion
}
