/*
 * Scene root that holds the match's managers. Start initialises the singletons, local data and
 * GameData, then the managers, awaiting the map setup before GameFlowManager starts. Restart stops
 * the manager coroutines and repeats the setup, and Update handles Escape and a debug win key.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour
{
	
	public MapSetter mapSetter;

	public GameFlowManager gameFlowManager;

	public SpritePool spritePool;

	public UIManager uiManager;

	public EffectManager effectManager;
		
	public PopupManager_GamePlay popupManager_GamePlay;

	public TutorialManager tutorialManager;

	public RecordManager recordManager;

	public PrefabList prefabList;

	private PopupOpener cachedPopupOpenerQuitPopup;
	
	private void Update()
	{
		// In a development build the W key forces a win check with a preset score of 300 to 180,
		// which always produces a user win.
		if (Debug.isDebugBuild && Input.GetKeyDown (KeyCode.W)) {
			GameData.tempCoinUser = 300;
			GameData.tempCoinComputer = 180;
			StartCoroutine(Core.GamePlay().gameFlowManager.CheckWinner());
		}
		// Escape closes every open popup, or opens the quit popup if none is open; it does nothing
		// once the game is ending.
		if (Input.GetKeyDown (KeyCode.Escape) && GameData.currentTurnType != TurnType.GameEnding) {
			if(PopupManager.GetActivePopupCount() > 0){
				foreach(GameObject activePopup in PopupManager.activePopups) {
					if(activePopup.GetComponent<Popup>() != null){
						activePopup.GetComponent<Popup>().Close();
					}
				}
			} else {
				cachedPopupOpenerQuitPopup.OpenPopup();
			}
		}
	}

	void Start()
	{
		Everyplay.SetLowMemoryDevice (true);
		Everyplay.SetMaxRecordingMinutesLength (5);
		// Force_Start calls Caching before its first yield, so the quit opener is set before the
		// first Update.
		StartCoroutine(Force_Start ());
	}

	private void Caching()
	{
		if (cachedPopupOpenerQuitPopup == null) {
			cachedPopupOpenerQuitPopup = Core.GamePlay ().popupManager_GamePlay.popupOpenerQuitPopup_GamePlay.GetComponent<PopupOpener> ();
		}
	}

	public IEnumerator Force_Start()
	{
		Caching();
		IAPManager.Instance().Init();
		VideoAdsManager.Instance().Init();
		LocalNotificationManager.Instance ().Init ();
		BackgroundMusic.Instance().Init();
		SoundEffectManager.Instance ().Init ();
		CommonPopupManager.Instance ().Init ();
		TimeCountManager.Instance().Init ();
		UIEffectManager.Instance ().Init ();
		CommonPool.Instance ().Init ();

		BackgroundMusic.Instance().PlayIngameBGM();

		PopupManager.ClearAllPopups ();
		
		LocalDataManager.Init_VERSION ();
		LocalDataManager.Init_MAP ();
		LocalDataManager.Init_LOCAL_INFO ();
		LocalDataManager.Init_SKILLS ();
		LocalDataManager.Init_ENEMY_SKILLS ();
		GameData.Force_Start ();
		tutorialManager.Force_Start ();
		uiManager.Force_Start ();
		effectManager.Force_Start ();
		yield return StartCoroutine (mapSetter.Force_Start ());
		gameFlowManager.Force_Start ();
		uiManager.DisplayCoinUI ();
	}
	
	/// <summary>
	/// Old turn and effect coroutines are stopped so they cannot keep running into the restarted
	/// match.
	/// </summary>
	void StopAllManagerCoroutines()
	{
		gameFlowManager.StopAllCoroutines ();
		mapSetter.StopAllCoroutines ();
		effectManager.StopAllCoroutines ();
		StopAllCoroutines ();
	}
	
	
	public void Force_Restart()
	{
		StopAllManagerCoroutines ();
		StartCoroutine (Force_Restart_Coroutine ());
	}
	
	public IEnumerator Force_Restart_Coroutine()
	{
		Core.GamePlay ().effectManager.TurnOffEventTextAll ();
		
		GameData.Force_Restart ();
		uiManager.Force_Restart ();
		effectManager.Force_Restart ();
		tutorialManager.Force_Start ();
		yield return StartCoroutine (mapSetter.Force_Restart ());
		gameFlowManager.Force_Restart ();
		uiManager.DisplayCoinUI ();
	}

	public void PayGameFeeDivided(int i)
	{
		// Splits the fee over the tiles, and tile number row*column also takes the remainder. For
		// example, a fee of 100 on 3x3 gives 11 per tile and 12 for i=9, which totals 100 when i
		// runs from 1 to 9.
		int feeShare = GameData.gameFee / (GameData.row * GameData.column);
		
		if (i == (GameData.row * GameData.column)) {
			feeShare += (GameData.gameFee % (GameData.row * GameData.column));
		}
		
		int currentCOIN = LocalDataManager.Load_COIN ();
		currentCOIN -= feeShare;
		LocalDataManager.Save_COIN (currentCOIN);
		uiManager.DisplayCoinUI();
	}

	public void OnClickEnd()
	{
		Force_End ();
	}
	
	public void Force_End()
	{
		mapSetter.Force_End ();
		uiManager.Force_End ();
	}

	public void DisplayText(bool loginSucess = false)
	{
		uiManager.DisplayUI ();
	}
}
