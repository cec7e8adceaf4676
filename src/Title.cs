/*
 * Drives the title screen. Start reports a "TITLE_START" custom event, clears popups, initializes
 * the shared manager singletons and starts the lobby music. It then loads the saved local data and
 * sets the login display before asking GameServiceManager to log in and load. Update handles
 * Escape by closing open popups or, when none are open, opening the quit popup.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;
using DG.Tweening;
using Spine;

public class Title : MonoBehaviour
{
    public GameObject playButton;

    public GameObject loginButton;

    public GameObject loginFalseSet;
    public GameObject loginTrueSet;

    public GameObject loginFalseSet_IOS;
    public GameObject loginTrueSet_IOS;


    public Text testText;

    #region Prefab_Link_and_Component
    public PrefabList prefabList;
    #endregion Prefab_Link_and_Component

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PopupManager.GetActivePopupCount() > 0)
            {
                foreach (var x in PopupManager.activePopups)
                {
                    x.GetComponent<Popup>().Close();
                }
            }
            else
            {
                // The opener is looked up by child name on each press, so the child must be named
                // "PopupOpener_QuitPopup_WorldMap".
                transform.FindChild("PopupOpener_QuitPopup_WorldMap").GetComponent<PopupOpener>().OpenPopup();
            }
        }
    }

    void Start()
    {
        GameUtils.SendCustomEvent("TITLE_START");

        PopupManager.ClearAllPopups();

        #region Initialize_Managers
        IAPManager.Instance().Init();
        VideoAdsManager.Instance().Init();
        LocalNotificationManager.Instance().Init();
        BackgroundMusic.Instance().Init();
        SoundEffectManager.Instance().Init();
        BackgroundMusic.Instance().PlayLobbyBGM();
        CommonPopupManager.Instance().Init();
        TimeCountManager.Instance().Init();
        UIEffectManager.Instance().Init();
        CommonPool.Instance().Init();
        #endregion Initialize_Managers

        #region Load_Data
        LocalDataManager.Init_VERSION();
        LocalDataManager.Init_MAP();
        LocalDataManager.Init_LOCAL_INFO();
        LocalDataManager.Init_SKILLS();
        LocalDataManager.Init_ENEMY_SKILLS();
        GameServiceManager.Init();
        #endregion Load_Data


        // Sets the login groups from the current login state before Login_Load runs; DisplayText
        // is public, so it can be rerun once the login state changes.
        DisplayText(false);
        GameServiceManager.Login_Load(true);
    }

    public void DisplayText(bool loginSucess = false)
    {
        if(GameServiceManager.CheckLogin())
        {
            loginTrueSet.SetActive(true);
            loginFalseSet.SetActive(false);
        }
        else
        {
            loginTrueSet.SetActive(false);
            loginFalseSet.SetActive(true);
        }

        loginFalseSet_IOS.SetActive(false);
        loginTrueSet_IOS.SetActive(false);

        testText.text = LocalDataManager.Load_COIN().ToString();
    }

}
