/*
 * Bridges Unity to Java plugin classes on Android. Each request method fetches the current Unity
 * activity and passes it to a static Java method. OnPhotoPick turns an incoming file path into the
 * static OnPickPhotoFromGallery event. Every method does nothing on other platforms, and the
 * static Inst holds whichever instance ran Awake last.
 */
using UnityEngine;
using System;


public class AndroidNativeAccessor : MonoBehaviour
{
    #region PUBLIC_VARIABLES
    public static AndroidNativeAccessor Inst;
    #endregion

    #region PRIVATE_VARIABLES

    #endregion

    #region UNITY_CALLBACKS

    void Awake()
    {
        Inst = this;
    }

    #endregion

    #region PUBLIC_FUNCTIONS
    public static event Action<string> OnPickPhotoFromGallery;

    public void OnCameraOpen()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject jobj = new AndroidJavaObject("com.pelravo_imagegetter.UnituBinder");

            // This calls the plugin's static "OpenGallery" with the activity, whereas
            // OnGalleryOpen calls "OpenGallery_real".
            jobj.CallStatic("OpenGallery", jo);
        }
    }

    public void OnGalleryOpen()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject jobj = new AndroidJavaObject("com.pelravo_imagegetter.UnituBinder");

            jobj.CallStatic("OpenGallery_real", jo);
        }
    }

    public void OnPhotoPick(string filePath)
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        // With no subscribers the path is dropped; subscribers receive the string exactly as it
        // was passed in.
        if (OnPickPhotoFromGallery != null)
            OnPickPhotoFromGallery(filePath);
    }

    public void ShowSharingPopups(string data, int imgOrvideo)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaObject jobj = new AndroidJavaObject("com.pelravo_share_final.UnityConnect_share_final");
            // imgOrvideo is forwarded unchanged as the Java int argument after data.
            jobj.CallStatic("Share_call", jo, data, imgOrvideo);
        }

    }
    #endregion

    #region PRIVATE_FUNCTIONS

    #endregion
}
