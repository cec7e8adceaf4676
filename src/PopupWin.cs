/*
 * Runs the win screen. It plays the win sound, stops recording, resets the consecutive loss count
 * and shows the level and the coins won. When the played level is the headmost one, the saved GID
 * goes up by one, and close and next both send the world map to GID focus with a level popup.
 * Otherwise both set free focus after gameplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupWin : Popup 
{
	private bool isHeadmostLevelPlayed;
	public GameObject everyplayButton;

	
	// ### Custom Open
	public void OpenCustom()
	{
		Debug.Log("PopupWin / OpenCustom");

		SoundEffectManager.Instance().PlayLevelWin();
		Core.GamePlay().recordManager.StopRecord();

		GameUtils.InitConsecutiveLostCount();

		transform.FindChild("LevelNumber").transform.FindChild("LevelText").GetComponent<Text>().text = "Level " + GameData.currentPlayLevel;
		// The "#,###" format groups thousands, so 12500 shows as 12,500, while a value of 0 shows
		// as an empty string.
		transform.FindChild("Text").transform.FindChild("ScoreNumberText").GetComponent<Text>().text = GameData.tempCoinWin.ToString("#,###");

		isHeadmostLevelPlayed = GameUtils.isHeadmostLevelPlayed();

		if(isHeadmostLevelPlayed)
		{
			int curGid = LocalDataManager.Load_GID();
			curGid++;
			LocalDataManager.Save_GID(curGid);
		}

		// Everyplay
		if (RecordManager.hasReplay)
		{
			everyplayButton.SetActive(true);
		}
		else
		{
			everyplayButton.SetActive(false);
		}
	}
	
	// ### Others
	public void OnClickClose()
	{
		if(isHeadmostLevelPlayed)
		{
			GameData.worldMapState = WorldMapState.GID_FOCUS;
			GameData.needLevelPopup = true;
		}
		else
		{
			GameData.worldMapState = WorldMapState.FREE_FOCUS;
			GameData.freeFocusState = FreeFocusState.AFTER_GAMEPLAY;
		}
	}
	
	public void OnClickNext()
	{
		Debug.Log("@@ PopupWin / OnClickNext");

		if(isHeadmostLevelPlayed)
		{
			GameData.worldMapState = WorldMapState.GID_FOCUS;
			GameData.needLevelPopup = true;
		}
		else
		{
			GameData.worldMapState = WorldMapState.FREE_FOCUS;
			GameData.freeFocusState = FreeFocusState.AFTER_GAMEPLAY;
		}
	}
	
	public void OnClickShareReplay()
	{
		Debug.Log("PopupWin / OnClickShareReplay");
		Everyplay.PlayLastRecording();
	}
}
