/*
 * Runs the world map scene. Start and the debug keys call Force_Start, which caches the quit-popup
 * opener, initializes the shared manager singletons, clears popups and loads saved data. It then
 * prepares GameData for the map and rebuilds the level balls, stage buttons and currency display
 * in that order, finishing with a score report and a cloud save. Button callbacks store the chosen
 * level or stage in GameData, then open the level popup or play the scene transition.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;
using DG.Tweening;

public class WorldMap : MonoBehaviour
{
    public LevelBallSetter levelBallSetter;

    // UI pop up button text open를 관리. (가독성을 높이기 위해 분리)
    public StageSetter stageSetter;   

    public PopupManager_WorldMap popupManager_WorldMap;

    public SpritePool_WorldMap spritePool_WorldMap;

    public UIManager_WorldMap uiManager_WorldMap;

    public PrefabList prefabList;   

    private PopupOpener cachedPopupOpenerQuitPopup;

    private void Update()
    {
        #region KeyCheats
        // Debug keys of a development build. A and S move the saved GID up or down by one, save it
        // as is, and rebuild the map.
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.A))
        {
            Debug.Log("Level Jump");
            int result = LocalDataManager.Load_GID();
            result = result + 1;
            LocalDataManager.Save_GID(result);
            Force_Start();
        }

        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.S))
        {
            Debug.Log("Level Jump");
            int gid = LocalDataManager.Load_GID();
            gid = gid - 1;
            LocalDataManager.Save_GID(gid);
            Force_Start();
        }
        #endregion KeyCheats

        // Escape closes every active popup that has a Popup component, or opens the cached quit
        // popup when none is open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PopupManager.GetActivePopupCount() > 0)
            {
                foreach (var x in PopupManager.activePopups)
                {
                    if(x.GetComponent<Popup>() != null)
                    {
                        x.GetComponent<Popup>().Close();
                    }
                }
            }
            else
            {
                // Start runs Force_Start before the first Update, so the cached opener is already
                // set when Escape is read here.
                cachedPopupOpenerQuitPopup.OpenPopup();
            }
        }
    }

    private void Start()
    {
        GameUtils.SendCustomEvent("WORLD_MAP_START");
        Force_Start();
    }

    private void Caching()
    {
        if (cachedPopupOpenerQuitPopup == null)
        {
            // Resolved once through Core.WorldMap(), so later Force_Start calls reuse the same
            // opener.
            cachedPopupOpenerQuitPopup = Core.WorldMap().popupManager_WorldMap.popupOpenerQuitPopup_WorldMap.GetComponent<PopupOpener>();
        }
    }

    public void Force_Start()
    {
        Caching();

        IAPManager.Instance().Init();
        VideoAdsManager.Instance().Init();
        LocalNotificationManager.Instance().Init();
        BackgroundMusic.Instance().Init();
        SoundEffectManager.Instance().Init();
        CommonPopupManager.Instance().Init();
        TimeCountManager.Instance().Init();
        UIEffectManager.Instance().Init();
        CommonPool.Instance().Init();
      
        BackgroundMusic.Instance().PlayLobbyBGM();


        PopupManager.ClearAllPopups();

        LocalDataManager.Init_VERSION();
        LocalDataManager.Init_MAP();
        LocalDataManager.Init_LOCAL_INFO();
        LocalDataManager.Init_SKILLS();
        LocalDataManager.Init_ENEMY_SKILLS();


        // Runs before the three setters, which read GameData values such as currentViewStage.
        GameData.Force_Start_WorldMap();

        levelBallSetter.Force_Start();
        stageSetter.Force_Start();
        uiManager_WorldMap.Force_Start();

        GameServiceManager.ReportScoreOnly();
        GameServiceManager.SaveToCloud();
    }

    #region WorldMap_Event_Callback e.g. OnClickXXXXX

    public void OnClickLevelBall(int level)
    {
        GameData.needLevelPopup = false;
        GameData.currentPlayLevel = level;

        Core.WorldMap().popupManager_WorldMap.popupOpenerPlayLevelPopup.OpenPopup();
    }

    public void OnClickGoToNextStage()
    {
        // Advances only while the next stage is at most BuildSet.maxStage; e.g. with maxStage 5, a
        // click on stage 5 is ignored. The transition then plays with the map in the free-focus,
        // stage-up state.
        if (GameData.currentViewStage + 1 <= BuildSet.maxStage)
        {
            GameData.currentViewStage++;

            GameData.worldMapState = WorldMapState.FREE_FOCUS;

            GameData.freeFocusState = FreeFocusState.STAGE_UP;

            transform.FindChild("SceneTransition").FindChild("SceneTransition_WorldMap").GetComponent<SceneTransition>().PerformTransition();
        }
    }

    public void OnClickGoToPrevStage()
    {
        // Goes back only from stage 2 or higher, so the stage never drops below 1.
        if (GameData.currentViewStage - 1 > 0)
        {
            GameData.currentViewStage--;

            if(GameData.currentViewStage<1)
            {
                GameData.currentViewStage = 1;
            }

            GameData.worldMapState = WorldMapState.FREE_FOCUS;

            GameData.freeFocusState = FreeFocusState.STAGE_DOWN;

            transform.FindChild("SceneTransition").FindChild("SceneTransition_WorldMap").GetComponent<SceneTransition>().PerformTransition();
        }
    }
    #endregion WorldMap_Event_Callback
    /// <summary>
    /// Refreshes the coin and potion texts through the UI manager.
    /// </summary>
    public void DisplayText(bool loginSucess = false)
    {
        Debug.Log("WorldMap / DisplayText");
        uiManager_WorldMap.DisplayUI();
    }

}
