/*
 * Shows the level and entry fee before play. On Play it compares the fee with the saved coin
 * count: too few coins opens the linked popup and hides the world map's add buttons, otherwise the
 * scene transition starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PopupPlayLevel : MonoBehaviour 
{
	public Image heroImg;
	public Image enemyImg;

	private Text targetLevelText;
	private Text gameFeeText;

	// ### Custom Open
	public void OpenCustom()
	{
		Debug.Log("PopupPlayLevel / OpenCustom");

		Caching();

		// 레벨 표시하기
		targetLevelText.text = "Level " + GameData.currentPlayLevel;

		// 참가비 표시하기
		gameFeeText.text = GameUtils.GetGameFee(GameData.currentPlayLevel);
	}

	/// <summary>
	/// Looks up the two child texts once and keeps them, so later openings skip the FindChild
	/// search.
	/// </summary>
	void Caching()
	{
		if (targetLevelText == null)
		{
			targetLevelText = transform.FindChild("TargetLevelText").GetComponent<Text>();
		}

		if (gameFeeText == null)
		{
			gameFeeText 	= transform.FindChild("PlayButton").FindChild("Text").GetComponent<Text>();
		}
		
	}

	// ### Others
	public void OnClickPlay()
	{
		int curCoin = LocalDataManager.Load_COIN();
		// The fee string must parse as an integer, because int.Parse throws on any other text.
		int costCoin = int.Parse(GameUtils.GetGameFee(GameData.currentPlayLevel));

		if (costCoin > curCoin) 
		{
			GetComponent<PopupOpener>().OpenPopup ();

			Core.WorldMap().uiManager_WorldMap.TurnOffAddButtons();
		}
		else
		{
			GetComponent<SceneTransition>().PerformTransition();
		}
	}
}
