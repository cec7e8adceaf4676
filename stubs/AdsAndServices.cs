// Stand-ins for the game's wrappers of outside services: the video-ad networks (VideoAdsManager,
// VunglePlayManager, UnityAdsManager) and the sign-in / leaderboard / cloud-save service
// (GameServiceManager). Written from the game's callers, not the services' code, in the global
// namespace where the callers find them. No ad network and no sign-in service is reached: no ad is
// ever ready, and the player stays signed out. The singletons follow the game's own pattern
// (IAPManager, SoundEffectManager).
using UnityEngine;

/// <summary>Shows rewarded video ads through the ad networks; here no network, so never ready.</summary>
public class VideoAdsManager : MonoBehaviour
{
    private static VideoAdsManager instance;
    private static GameObject container;

    public static VideoAdsManager Instance()
    {
        if (instance == null)
        {
            container = new GameObject("VideoAdsManager");
            DontDestroyOnLoad(container);
            instance = container.AddComponent(typeof(VideoAdsManager)) as VideoAdsManager;
        }
        return instance;
    }

    public void Init()
    {
        Debug.Log("[Ads] Init: no ad network");
    }

    /// <summary>Whether an ad can be shown: never, as there is no ad network here.</summary>
    public bool IsReady()
    {
        return false;
    }

    public void Play()
    {
        Debug.Log("[Ads] Play: no ad network, nothing shown");
    }
}

/// <summary>The Vungle network's wrapper: holds the callbacks the shops set before an ad.</summary>
public class VunglePlayManager : MonoBehaviour
{
    private static VunglePlayManager instance;
    private static GameObject container;

    public delegate void callback_success();
    public delegate void callback_fail();

    public callback_success onSuccess;
    public callback_fail onFail;

    public static VunglePlayManager Instance()
    {
        if (instance == null)
        {
            container = new GameObject("VunglePlayManager");
            DontDestroyOnLoad(container);
            instance = container.AddComponent(typeof(VunglePlayManager)) as VunglePlayManager;
        }
        return instance;
    }
}

/// <summary>The Unity Ads network's wrapper: holds the callbacks the shops set before an ad.</summary>
public class UnityAdsManager : MonoBehaviour
{
    private static UnityAdsManager instance;
    private static GameObject container;

    public delegate void CallbackUnityAdsSuccess();
    public delegate void CallbackkUnityAdsFail();

    public CallbackUnityAdsSuccess onSuccess;
    public CallbackkUnityAdsFail onFail;

    public static UnityAdsManager Instance()
    {
        if (instance == null)
        {
            container = new GameObject("UnityAdsManager");
            DontDestroyOnLoad(container);
            instance = container.AddComponent(typeof(UnityAdsManager)) as UnityAdsManager;
        }
        return instance;
    }
}

/// <summary>Sign-in, leaderboard and cloud save; here no service, so the player stays signed out.</summary>
public static class GameServiceManager
{
    public static void Init()
    {
        Debug.Log("[GameService] Init: no sign-in service");
    }

    /// <summary>Would sign in and load the cloud save; sign-in is not available, so nothing changes.</summary>
    public static void Login_Load(bool load)
    {
        Debug.Log("[GameService] Login_Load(" + load + "): sign-in not available, staying signed out");
    }

    public static bool CheckLogin()
    {
        return false;
    }

    public static void ReportScoreOnly()
    {
        Debug.Log("[GameService] ReportScoreOnly: signed out, nothing reported");
    }

    public static void SaveToCloud()
    {
        Debug.Log("[GameService] SaveToCloud: signed out, nothing saved");
    }
}
