/*
 * Runs the lose screen. OpenCustom plays the lose sound, stops recording and fills in the level
 * number and the retry fee for GameData.currentPlayLevel. It shows the replay button only when
 * RecordManager.hasReplay is set, then saves to the cloud. Close sets the world-map focus state
 * for after gameplay, and repeat restarts the game and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupLose : MonoBehaviour 
{
	public GameObject everyplayButton;

	
	// ### Custom Open
	public void OpenCustom()
	{
		Debug.Log("PopupLose / OpenCustom");

		SoundEffectManager.Instance().PlayLevelLose();

		Core.GamePlay().recordManager.StopRecord();
		
		transform.FindChild("LevelNumber").transform.FindChild("LevelText").GetComponent<Text>().text = "Level " + GameData.currentPlayLevel;
		// The fee is the same GameUtils.GetGameFee string that PopupPlayLevel parses as the coin
		// cost.
		transform.FindChild("RetryButton").transform.FindChild("Text").GetComponent<Text>().text = GameUtils.GetGameFee(GameData.currentPlayLevel);

		// Everyplay
		
		if (RecordManager.hasReplay)
		{
			everyplayButton.SetActive(true);
		}
		else
		{
			everyplayButton.SetActive(false);
		}

		GameServiceManager.SaveToCloud();
	}
	
	// ### Others
	public void OnClickClose()
	{
		Debug.Log("PopupLose / OnClickClose");
		
		GameData.worldMapState = WorldMapState.FREE_FOCUS;
		GameData.freeFocusState = FreeFocusState.AFTER_GAMEPLAY;
	}
	
	public void OnClickLevels()
	{
		Debug.Log("PopupLose / OnClickLevels");
	}
	
	public void OnClickRepeat()
	{
		Debug.Log("PopupLose / OnClickRepeat");
		
		Core.GamePlay().Force_Restart();

		GetComponent<Popup>().Close();
	}
	
	public void OnClickShareReplay()
	{
		Debug.Log("PopupLose / OnClickShareReplay");
		Everyplay.PlayLastRecording();
	}
}
