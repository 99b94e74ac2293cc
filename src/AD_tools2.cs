/*
 * Calls ad methods on the Android activity from static methods. Each call gets
 * UnityPlayer.currentActivity through JNI and invokes a named Java method, and does nothing in the
 * editor. State lives in static fields: ZadnjiEkran reads reklamaUToku to ignore taps, and
 * imaRewardVideo holds the last reward-video answer. The object survives scene loads.
 */
using UnityEngine;

public class AD_tools2 : MonoBehaviour
{

    public static string aktivan_deo_igre = "";

    public static bool reklamaUToku = false;
    public static bool canShowBanner = false;


    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public static void showInterstitial(string lokacija)
    {
        if (!Application.isEditor)
        {
            // The using blocks release the JNI references after each call.
            using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // Passes the static aktivan_deo_igre; the lokacija argument is not forwarded.
                    activity.Call("EclipseInterstitialAd", aktivan_deo_igre);
                }
            }
        }

    }

    public static bool imaRewardVideo = false;

    public void PrikaziRewardVideo()
    {
        if (!Application.isEditor)
        {
            using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("EclipseRewardVideo", aktivan_deo_igre);
                }
            }
        }

    }

    public static void ShowBanner()
    {
        
    }

    public static void HideBanner()
    {
        
    }

    /// <summary>
    /// Returns imaRewardVideo as it stands after the Java call. In the shown code, only
    /// IZ_AS_DaLiImaVideo sets that flag.
    /// </summary>
    public static bool DaLiImaVideo()
    {
        if (!Application.isEditor)
        {
            using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("ImaLiVideoReward", aktivan_deo_igre);
                }
            }
        }

        return imaRewardVideo;
    }

    public void IZ_AS_DaLiImaVideo(string ima)
    {
        // Any string other than exactly ima, including an empty one, sets false, and a null
        // argument throws.
        if (ima.Equals("ima"))
        {
            imaRewardVideo = true;
        }
        else
        {
            imaRewardVideo = false;
        }
    }
}
