/*
 * Runs the in-game quit popup with retry, close and quit. Retry and quit both count the run as a
 * loss and send a game-end event (0, 2) before stopping recording. Retry then restarts in place,
 * while quit sets the world-map focus state and leaves through the scene transition.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupQuitGamePlay : MonoBehaviour 
{
	private Text gameFeeText;

	
	// ### Custom Open
	public void OpenCustom()
	{
		Debug.Log("PopupQuitGamePlay / OpenCustom");

		Caching();
		gameFeeText.text = GameUtils.GetGameFee(GameData.currentPlayLevel);
	}

	void Caching()
	{
		if (gameFeeText == null)
		{
			gameFeeText = transform.FindChild("RetryButton").FindChild("Text").GetComponent<Text>();
		}
	}
	
	// ### Others
	public void OnClickRetry()
	{
		int curCoin = LocalDataManager.Load_COIN();
		
		// Retry is refused when GameData.gameFee exceeds the saved coins. For example, a fee of
		// 100 with 80 coins opens the linked popup, while 100 coins is enough.
		if (GameData.gameFee > curCoin) 
		{
			GetComponent<PopupOpener>().OpenPopup ();
			
			Core.GamePlay().uiManager.TurnOffAddButtons();
		}
		else
		{
			GameUtils.PlusConsecutiveLostCount();
			GameUtils.SendGameEndEvent(0, 2);

			Core.GamePlay().recordManager.StopRecord();

			Core.GamePlay().Force_Restart();
			
			GetComponent<Popup>().Close();
		}
	}
	
	public void OnClickClose()
	{
		Debug.Log("PopupQuitGamePlay / OnClickClose");
		
		GetComponent<Popup>().Close();
	}
	
	public void OnClickQuit()
	{
		Debug.Log("PopupQuitGamePlay / OnClickQuit");

		GameUtils.PlusConsecutiveLostCount();
		GameUtils.SendGameEndEvent(0, 2);

		Core.GamePlay().recordManager.StopRecord();

		GameData.worldMapState = WorldMapState.FREE_FOCUS;
		GameData.freeFocusState = FreeFocusState.AFTER_GAMEPLAY;
		
		GetComponent<SceneTransition>().PerformTransition();
	}
}
