/*
 * Runs one match's turn cycle. A start banner hands the first turn to the user. Each user pick (a
 * shown count, a paid booster or a paid shuffle) animates the coin decrease on the map and then
 * calls Algorithm, which fills GameData.game and chooses the computer's count, and the computer's
 * coroutine then hands the turn back. GameData.currentTurnType gates every click, and the
 * GameEnding value that CheckWinner sets stops both handbacks. The three shown counts live in
 * GameData.getCount, the shuffle coroutines reroll them, and isShuffling blocks input meanwhile.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class GameFlowManager : MonoBehaviour {
	
	/// <summary>
	/// These flags are static, so they keep their values across restarts; Algorithm clears the
	/// first three at the start of every computer turn, and isComputerShffleUsed is cleared here
	/// only when the user picks.
	/// </summary>
	public static bool isSelectedRandomly = false;
	public static bool needComputerBooster = false;
	public static bool needComputerShuffle = false;
	public static bool isComputerShffleUsed = false;
	
	/// <summary>
	/// This is a per-instance input guard: every click handler returns early while a shuffle
	/// animation has it set.
	/// </summary>
	public bool isShuffling = false;

	public void Force_Start()
	{
		Force_Restart ();
	}

	public void Force_Restart()
	{
		GameUtils.SendGameStartEvent ();
		Core.GamePlay().recordManager.StartRecordAutomatically ();
		StartCoroutine (Force_Restart_Cotroutine ());
	}
	
	IEnumerator Force_Restart_Cotroutine()
	{
		// GameStarting is not WaitingUser, so clicks are ignored until the banner and setup below
		// finish.
		GameData.currentTurnType = TurnType.GameStarting;
		
		// This is started rather than awaited, so the trigger resets run during the 1.5-second
		// banner.
		StartCoroutine(Core.GamePlay().uiManager.ResetAllTrigger ());
		isShuffling = false;
		
		//start
		Core.GamePlay().effectManager.TurnOnEventText (TextColor.WHITE);
		Core.GamePlay().effectManager.eventTextWhite.GetComponent<UnityEngine.UI.Text> ().text = "Start!";
		yield return new WaitForSeconds (1.5f);
		Core.GamePlay().effectManager.TurnOffEventTextAll ();

		Core.GamePlay().effectManager.TurnOnEventText (TextColor.RED);
		Core.GamePlay().effectManager.eventTextRed.GetComponent<UnityEngine.UI.Text> ().text = TextDefine.YOUR_TURN;
		SoundEffectManager.Instance().PlayAlarm();
		// turnCount rises once per "your turn" announcement, both here and in
		// ComputerSelect_Coroutine; the level-1 tutorial set 2 waits for it to reach 2.
		GameData.turnCount += 1;

		UIManager uiManager = Core.GamePlay().uiManager;

		uiManager.SetSelectButtonAble();
		Core.GamePlay().uiManager.RefreshItemButton (true);
		Core.GamePlay().uiManager.RefreshShuffleButton (true);
		uiManager.SetCharacterBothWin ();
		GameData.currentTurnType = TurnType.WaitingUser;

		//turn on effect
		Core.GamePlay().effectManager.TurnOnSelectEffect (TurnType.User, string.Empty, ButtonColor.ROSE, Mark.THINKING);
		
		// Level 1 always shows tutorial set 1, which the three count buttons close through
		// TutorialCheck; other levels leave the choice to the tutorial manager.
		if (GameData.currentPlayLevel == 1) {
			Core.GamePlay ().tutorialManager.TurnOnTutorailSet_1 ();
		} else {
			Core.GamePlay().tutorialManager.CheckTutorialSet ();
		}

		GameServiceManager.ReportScoreOnly ();
		GameServiceManager.SaveToCloud ();
	}
	
	
	
	/// <summary>
	/// Every slot is set to -1 and slot 0 to 0, the value MainAlgorithm searches for; this must run
	/// before MainAlgorithm on each computer turn so that no entries from the previous turn remain.
	/// </summary>
	void RefreshGameArr()
	{
		for (int i = 0; i < GameDefine.gameArrLength; i++) {
			GameData.game[i] = -1;
		}
		GameData.game [0] = 0;
	}
	
	/// <summary>
	/// Fills GameData.game from slot 1 up to endPoint = gameMax - (lastValuable - 1) and returns
	/// endPoint; for example, gameMax 20 and lastValuable 5 give 16. For each slot i it tries each
	/// getCount[j], and when slot i - getCount[j] is in range and holds 0, game[i] becomes
	/// getCount[j] and the search for i stops. An endPoint below 1 fills nothing, and the array
	/// must be longer than endPoint.
	/// </summary>
	int MainAlgorithm(int lastValuable)
	{
		int endPoint = GameData.gameMax - (lastValuable - 1);
		
		for (int i = 1; i <= endPoint; i++) {
			for (int j = 0; j < GameDefine.getCountArrLength; j++) {
				
				// For example, with getCount {1,3,4}: for i=1, slot 0 holds 0, so game[1]=1; for
				// i=3, getCount[0] finds slot 2 nonzero and writes the fallback 4, then
				// getCount[1] finds slot 0 and sets game[3]=3.
				int needToChekIndex = i - GameData.getCount [j];
				
				if (needToChekIndex >= 0 && needToChekIndex <= endPoint) {
					if (GameData.game [i - GameData.getCount [j]] == 0) {
						GameData.game [i] = GameData.getCount [j];
						break;
					}
				}
				
				// The fallback runs after every failed try: it writes the first of getCount[0],
				// [1] or [2] that exceeds i, or else 0. If no try succeeds, game[i] keeps the
				// value from the last try. These lines read indices 0 to 2 whatever
				// getCountArrLength is.
				if(i < GameData.getCount[0]) {
					GameData.game [i] = GameData.getCount [0];
				}
				else if(i < GameData.getCount[1]) {
					GameData.game [i] = GameData.getCount [1];
				}
				else if(i < GameData.getCount[2]) {
					GameData.game [i] = GameData.getCount [2];
				}
				else {
					GameData.game [i] = 0;
				}
			}
		}
		
		return endPoint;
		
	}
	
	
	/// <summary>
	/// Plays the computer's turn. It clears the flags, rebuilds the table, picks the valuable
	/// queue, sets the booster and shuffle hints, then passes a count to ComputerSelect. It runs
	/// after each user pick and again after the computer's own shuffle.
	/// </summary>
	public void Algorithm()
	{
		isSelectedRandomly = false;
		needComputerBooster = false;
		needComputerShuffle = false;

		GameData.currentTurnType = TurnType.WaitingComputer;
		Core.GamePlay().effectManager.TurnOnSelectEffect (TurnType.Computer, string.Empty, ButtonColor.GREEN, Mark.THINKING);
		Core.GamePlay ().uiManager.SetCharacterBothWin ();
		RefreshGameArr();
		
		int currentStage = GameUtils.GetCurrentStageByGid ();

		// When gameHalfCount is at least gameMax, stages 2 and 3 use the bomb queue and stages 4
		// and up the bomb and shield queue, each falling back to its queue with diamonds when empty.
		bool isOverHalf = false;
		if (GameData.gameHalfCount >= GameData.gameMax) {
			isOverHalf = true;
		}
		switch (currentStage) {
			case 1:
				// Stage 1 ignores isOverHalf.
				GameData.valuableQueue = GameUtils.GetValuableQueue_Dia_Bomb();
				break;
			case 2:
			case 3:
				if(isOverHalf) {
					GameData.valuableQueue = GameUtils.GetValuableQueue_Bomb ();
					if(GameData.valuableQueue.Count <= 0) {
						GameData.valuableQueue = GameUtils.GetValuableQueue_Dia_Bomb();
					}
				}
				else if(!isOverHalf) {
					GameData.valuableQueue = GameUtils.GetValuableQueue_Dia_Bomb();
				}
				break;
			// Any stage value other than 1 to 3 takes this branch.
			case 4:	
			default:
				if(isOverHalf) {
					GameData.valuableQueue = GameUtils.GetValuableQueue_Bomb_Shield ();
					if(GameData.valuableQueue.Count <= 0) {
						GameData.valuableQueue = GameUtils.GetValuableQueue_Dia_Bomb_Shield();
					}
				}
				else if(!isOverHalf) {
					GameData.valuableQueue = GameUtils.GetValuableQueue_Dia_Bomb_Shield();
				}
				break;
		
		}
		// With an empty queue, lastValuable stays 1, so endPoint equals gameMax.
		int lastValuable = 1;
		if (GameData.valuableQueue.Count > 0) {
			lastValuable = GameData.valuableQueue.Peek();
		}
		
		int endPoint = MainAlgorithm (lastValuable);

		// For example, an endPoint of 6 and an item count of 5 give 5 <= 5, so the booster hint is
		// set.
		if (endPoint - 1 <= GameUtils.GetItemNum ()) {
			needComputerBooster = true;
		}

		// For example, a max_selectable_num of 10 makes the limit 5, so a largest user count of 5
		// or less requests a shuffle.
		if (GameUtils.GetLargestGetCountUser () <= GameData.max_selectable_num * 0.5f) {
			needComputerShuffle = true;
		}
		
		// Levels 5 and below skip the analysis and pick a shown count at random; the hint flags
		// above are still set.
		if (GameData.currentPlayLevel <= 5) {
			int randomIndex = Random.Range(0, GameDefine.getCountArrLength);
			ComputerSelect(GameData.getCount[randomIndex]);
			return;
		}

		if(endPoint > GameUtils.GetLargestGetCountUser()) {
			if(endPoint - 1 <= GameData.max_selectable_num) {
				needComputerShuffle = true;
			}
			// A table value of 0 at endPoint gives no count to play, so the computer picks at
			// random and marks isSelectedRandomly.
			if (GameData.game [endPoint] == 0) {
				needComputerShuffle = true;
				isSelectedRandomly = true;
				int randomIndex = Random.Range(0, GameDefine.getCountArrLength);
				ComputerSelect(GameData.getCount[randomIndex]);
			} else {
				ComputerSelect (GameData.game [endPoint]);
			}
		}
		else {
			int pickCount = GameData.game[endPoint];

			Queue<int> valuableQueue = GameUtils.GetValuableQueue_Dia_Bomb();

			// Scans positions gameMax, gameMax-1 and so on for a valuable other than the queue's
			// front; each hit resets pickCount from the offset compared with the user's counts, so
			// the last hit wins. Contains is checked first, so Peek is never reached on an empty
			// queue.
			for(int index = 0; index < GameData.max_selectable_num; index++) {
				if(valuableQueue.Contains(GameData.gameMax-index) && (GameData.gameMax-index) != valuableQueue.Peek()) {
					if(index >= GameUtils.GetCountUserAt(2)) {
						pickCount = GameUtils.GetCountUserAt(2);
					}
					else if(index >= GameUtils.GetCountUserAt(1)) {
						pickCount = GameUtils.GetCountUserAt(2);
					}
					else if(index >= GameUtils.GetCountUserAt(0)) {
						pickCount = GameUtils.GetCountUserAt(1);
					}
					else if(index < GameUtils.GetCountUserAt(0)) {
						pickCount = GameUtils.GetCountUserAt(0);
					}
				}
			}
			// When gameMax is at most GetCountUserAt(2), that count overrides everything above.
			if(GameData.gameMax <= GameUtils.GetCountUserAt(2)) {
				pickCount = GameUtils.GetCountUserAt(2);
			}
			ComputerSelect (pickCount);
		}
	}
	
	
	
	
	
	/// <summary>
	/// Maps the count to the last button (1 to 3) that shows it, or to 1 if none does.
	/// DecideComputerCheatForSelectedRandomly can then override this: 4 plays a booster with
	/// GetItemNum's count, 5 shuffles, and any other value keeps the mapping.
	/// </summary>
	public void ComputerSelect(int count)
	{
		int pos = 1;
		
		for (int i = 0; i < GameDefine.getCountArrLength; i++) {
			if (GameData.getCount [i] == count) {
				pos = i + 1;
			}
		}

		switch(GameUtils.DecideComputerCheatForSelectedRandomly()) {
		case 0:
			break;
		case 4:
			pos = 4;
			count = GameUtils.GetItemNum();
			break;
		case 5:
			pos = 5;
			break;
		}
		
		Core.GamePlay ().uiManager.DisplayEnemyPotions ();
		Core.GamePlay().uiManager.SetCurSelectedButtonIndex(pos);
		
		// Position 5 plays no count: the shuffle rerolls the buttons and then calls Algorithm
		// again, so the computer decides anew on the new counts.
		if (pos != 5) {
			StartCoroutine( ComputerSelect_Coroutine (count));
		}
		else if(pos == 5) {
			isShuffling = true;
			SoundEffectManager.Instance().PlayShuffle();
			StartCoroutine(ShuffleSelectButtonsForEnemy_Coroutine ());
		}
	}
	
	
	/// <summary>
	/// Plays the computer's count: a 2-second enemy banner, a highlight, the coin decrease on the
	/// map, then a handback to the user unless the game is ending.
	/// </summary>
	IEnumerator ComputerSelect_Coroutine(int count)
	{
		//turn on Enemy_s_Turn
		Core.GamePlay().effectManager.TurnOnEventText (TextColor.GREEN);
		Core.GamePlay().effectManager.eventTextGreen.GetComponent <UnityEngine.UI.Text> ().text = TextDefine.ENEMY_S_TURN;
		yield return new WaitForSeconds (2f);
		Core.GamePlay ().effectManager.TurnOffEventTextAll ();

		Core.GamePlay().uiManager.SetTriggerAtCurSelectedButton(GameDefine.IdleToExit);

		//turn on effect
		Core.GamePlay().effectManager.TurnOnSelectEffect (TurnType.Computer, count.ToString (), ButtonColor.GREEN, Mark.NONE);

		if(count > GameUtils.GetLargestGetCountUser()) {
			SoundEffectManager.Instance().PlayItem();
		}

		yield return new WaitForSeconds(0.5f);
		// The state becomes Computer only after the banner; until then, the WaitingComputer state
		// set by Algorithm is what blocks clicks.
		GameData.currentTurnType = TurnType.Computer;
		Core.GamePlay().mapSetter.ShowSelectBound(count, false);
		yield return new WaitForSeconds(0.4f);
		Core.GamePlay().mapSetter.ShowSelectBound(count, false);
		yield return new WaitForSeconds(0.5f);
		// This is awaited, so nothing below runs until the coins are removed; CheckWinner may set
		// GameEnding meanwhile.
		yield return StartCoroutine(Core.GamePlay().mapSetter.DecreaseCoin_Coroutine(count, false));
		yield return new WaitForSeconds(0.2f);
		Core.GamePlay().mapSetter.DarkenSelectBound();
		
		if (GameData.currentTurnType != TurnType.GameEnding) {
			Core.GamePlay().mapSetter.RefreshTile (); 
			
			//turn on effect
			Core.GamePlay().effectManager.TurnOnSelectEffect (TurnType.User, string.Empty, ButtonColor.ROSE, Mark.THINKING);
			Core.GamePlay().uiManager.SetCharacterBothWin();
			
			Core.GamePlay().effectManager.TurnOnEventText (TextColor.RED);
			Core.GamePlay().effectManager.eventTextRed.GetComponent<UnityEngine.UI.Text> ().text = TextDefine.YOUR_TURN;
			SoundEffectManager.Instance().PlayAlarm();
			GameData.turnCount += 1;
			// Right after a shuffle item has rerolled the counts, refreshing slots 1 to 3 is
			// skipped so the new counts stay; slots 4 and up are still refreshed. The flag is then
			// cleared, so it covers only one pick.
			if(!GameData.shuffleBlockUsed || Core.GamePlay().uiManager.curSelectedButtonIndex >= 4) {
				Core.GamePlay().uiManager.RefreshCurSelectedGetCount();
				Core.GamePlay().uiManager.RefreshCurSelectedButton();
				Core.GamePlay().uiManager.SetTriggerAtCurSelectedButton(GameDefine.Enter);
			}
			GameData.shuffleBlockUsed = false;
			yield return new WaitForSeconds(1.5f);
			
			GameData.currentTurnType = TurnType.WaitingUser;
			Core.GamePlay().uiManager.SetSelectButtonAble();
			Core.GamePlay().uiManager.RefreshItemButton(true);
			Core.GamePlay().uiManager.RefreshShuffleButton(true);
			if(GameData.currentPlayLevel == 1 && GameData.turnCount == 2) {
				Core.GamePlay().tutorialManager.TurnOnTutorailSet_2();
			}
		}
	}


	/// <summary>
	/// Only the three count buttons call this, and they call it before their guards, so even an
	/// ignored click closes tutorial set 1.
	/// </summary>
	private void TutorialCheck()
	{
		if (GameData.currentPlayLevel == 1) {
			Core.GamePlay().tutorialManager.TurnOffTutorailSet_1 ();
		}
	}
	
	//click check Zone
	public void OnClickSelect_1()
	{
		TutorialCheck ();
		if (GameData.currentTurnType != TurnType.WaitingUser) {
			return;
		}
		
		if (isShuffling) {
			return;
		}
		
		// Button n plays getCount[n-1]; the index is set first so that UserSelect's Exit trigger
		// hits this button.
		Core.GamePlay().uiManager.SetCurSelectedButtonIndex(1);
		UserSelect(GameData.getCount[0]);
	}
	
	
	public void OnClickSelect_2()
	{
		TutorialCheck ();
		if (GameData.currentTurnType != TurnType.WaitingUser) {
			return;
		}
		
		if (isShuffling) {
			return;
		}
		
		Core.GamePlay().uiManager.SetCurSelectedButtonIndex(2);
		UserSelect(GameData.getCount[1]);
	}
	
	
	public void OnClickSelect_3()
	{
		TutorialCheck ();
		if (GameData.currentTurnType != TurnType.WaitingUser) {
			return;
		}
		
		if (isShuffling) {
			return;
		}
		
		Core.GamePlay().uiManager.SetCurSelectedButtonIndex(3);
		UserSelect(GameData.getCount[2]);
	}
	
	
	
	/// <summary>
	/// Booster: same guards plus CheckConditionForBoostButtonUse; it plays GetItemNum as the count
	/// and costs CalculateCurrentBoostPrice potions outside the tutorial.
	/// </summary>
	public void OnClickSelect_4()
	{
		if (GameData.currentTurnType != TurnType.WaitingUser) {
			return;
		}
		
		if (!GameUtils.CheckConditionForBoostButtonUse ()) {
			return;
		}
		
		if (isShuffling) {
			return;
		}

		if (!Core.GamePlay ().tutorialManager.isTutorialCondition) {
			int waitFortPaying = GameUtils.CalculateCurrentBoostPrice ();
			int currentPOTION = LocalDataManager.Load_POTION ();
			// When potions are short, it opens the popup, hides its add buttons and returns with
			// the turn unchanged.
			if (waitFortPaying > currentPOTION) {
				GetComponent<PopupOpener> ().OpenPopup ();
				GameUtils.SendCustomEvent ("LACK_OF_POTION_FOR_ITEM");
				PotionsPopup_Edited potionPopup = PopupManager.GetPopup<PotionsPopup_Edited>();
				if(potionPopup != null) {
					potionPopup.TurnOffAddButtons();
				}
				return;
			}
			
			GameUtils.SendCustomEvent ("BOOSTER_USE");
			
			Core.GamePlay().uiManager.SetCurSelectedButtonIndex(4);
			SoundEffectManager.Instance().PlayItem();
			UserSelect (GameUtils.GetItemNum ());
			// The charge comes after UserSelect has started; for example, a price of 3 with 5
			// potions saves 2. The tutorial branch plays free.
			currentPOTION -= waitFortPaying;
			LocalDataManager.Save_POTION(currentPOTION);
			Core.GamePlay().uiManager.DisplayPotionText();
		} else {
			Core.GamePlay().uiManager.SetCurSelectedButtonIndex(4);
			SoundEffectManager.Instance().PlayItem();
			UserSelect (GameUtils.GetItemNum ());
			Core.GamePlay().tutorialManager.TurnOffTutorialSet();
		}
	}
	
	public void OnClickSelect_5()
	{
		if (GameData.currentTurnType != TurnType.WaitingUser) {
			return;
		}
		
		if (!GameUtils.CheckConditionForShuffleButtonUse ()) {
			return;
		}
		
		if (isShuffling) {
			return;
		}
		
		
		if (!Core.GamePlay ().tutorialManager.isTutorialCondition) {
			// Outside the tutorial, a shuffle always costs 2 potions.
			int waitFortPaying = 2;
			int currentPOTION = LocalDataManager.Load_POTION ();
			if (waitFortPaying > currentPOTION) {
				GetComponent<PopupOpener> ().OpenPopup ();
				GameUtils.SendCustomEvent ("LACK_OF_POTION_FOR_SHUFFLE");
				PotionsPopup_Edited potionPopup = PopupManager.GetPopup<PotionsPopup_Edited>();
				if(potionPopup != null) {
					potionPopup.TurnOffAddButtons();
				}
				return;
			}

			GameUtils.SendCustomEvent ("SHUFFLE_USE");
			
			isShuffling = true;
			Core.GamePlay().uiManager.SetCurSelectedButtonIndex(5);
			SoundEffectManager.Instance().PlayShuffle();
			ShuffleSelectButtons ();
			currentPOTION -= waitFortPaying;
			LocalDataManager.Save_POTION(currentPOTION);
			Core.GamePlay().uiManager.DisplayPotionText();
		} 
		else {
			isShuffling = true;
			Core.GamePlay().uiManager.SetCurSelectedButtonIndex(5);
			SoundEffectManager.Instance().PlayShuffle();
			ShuffleSelectButtons();
			Core.GamePlay().tutorialManager.TurnOffTutorialSet();
		}
	}

	/// <summary>
	/// The computer's shuffle: it awaits the reroll in computer mode, then runs Algorithm again.
	/// </summary>
	IEnumerator ShuffleSelectButtonsForEnemy_Coroutine()
	{
		yield return(StartCoroutine(ShuffleSelectButtons_Coroutine(true)));
		Algorithm ();
	}

	public void ShuffleSelectButtons()
	{
		StartCoroutine (ShuffleSelectButtons_Coroutine ());
	}

	/// <summary>
	/// A shuffle-item reroll that leaves the selected button and button enablement alone. It sets
	/// shuffleBlockUsed so the next pick's refresh keeps these counts, and it clears isShuffling
	/// after about 3.5 seconds.
	/// </summary>
	public IEnumerator ShuffleItem_Coroutine()
	{
		
		UIManager uiManager = Core.GamePlay ().uiManager;
		
		isShuffling = true;
		
		GameData.shuffleBlockUsed = true;
		
		
		uiManager.selectAni_1.ResetTrigger (GameDefine.Enter);
		uiManager.selectAni_2.ResetTrigger (GameDefine.Enter);
		uiManager.selectAni_3.ResetTrigger (GameDefine.Enter);
		
		yield return new WaitForSeconds (1f);
		
		uiManager.selectAni_1.SetTrigger (GameDefine.IdleToExit);
		yield return new WaitForSeconds (0.2f);
		uiManager.selectAni_2.SetTrigger (GameDefine.IdleToExit);
		yield return new WaitForSeconds (0.2f);
		uiManager.selectAni_3.SetTrigger (GameDefine.IdleToExit);

		yield return new WaitForSeconds (0.8f);
		
		
		// Each count comes from its own call; if two match, ComputerSelect maps that count to the
		// later button.
		GameData.getCount [0] = GameUtils.GetRandomNumForSelectButtons ();
		GameData.getCount [1] = GameUtils.GetRandomNumForSelectButtons ();
		GameData.getCount [2] = GameUtils.GetRandomNumForSelectButtons ();
		
		uiManager.SetSelectButtonText (SelectButtonType.SELECT_1, GameData.getCount [0].ToString ());
		uiManager.SetSelectButtonText (SelectButtonType.SELECT_2, GameData.getCount [1].ToString ());
		uiManager.SetSelectButtonText (SelectButtonType.SELECT_3, GameData.getCount [2].ToString ());
		
		
		uiManager.selectAni_1.ResetTrigger (GameDefine.IdleToExit);
		uiManager.selectAni_2.ResetTrigger (GameDefine.IdleToExit);
		uiManager.selectAni_3.ResetTrigger (GameDefine.IdleToExit);
		
		uiManager.selectAni_1.SetTrigger (GameDefine.Enter);
		uiManager.selectAni_2.SetTrigger (GameDefine.Enter);
		uiManager.selectAni_3.SetTrigger (GameDefine.Enter);
		
		yield return new WaitForSeconds (0.8f);
		
		uiManager.selectAni_1.ResetTrigger (GameDefine.Enter);
		uiManager.selectAni_2.ResetTrigger (GameDefine.Enter);
		uiManager.selectAni_3.ResetTrigger (GameDefine.Enter);
		
		yield return new WaitForSeconds (0.5f);
		isShuffling = false;
		uiManager.RefreshItemButton (false);
		yield return new WaitForSeconds (0.2f);
	}
	
	/// <summary>
	/// Shared reroll for the user's shuffle and the computer's (forComputer). The selected button
	/// exits with Exit or IdleToExit, the three buttons slide out 0.2 s apart and back in with new
	/// counts, and isShuffling clears after about 3.9 s. The computer mode keeps the buttons
	/// disabled because Algorithm follows.
	/// </summary>
	public IEnumerator ShuffleSelectButtons_Coroutine(bool forComputer = false)
	{
		
		UIManager uiManager = Core.GamePlay ().uiManager;
		uiManager.selectAni_1.ResetTrigger (GameDefine.Enter);
		uiManager.selectAni_2.ResetTrigger (GameDefine.Enter);
		uiManager.selectAni_3.ResetTrigger (GameDefine.Enter);
		if (!forComputer) {
			uiManager.SetTriggerAtCurSelectedButton (GameDefine.Exit);
		} else {
			uiManager.SetTriggerAtCurSelectedButton (GameDefine.IdleToExit);
		}
		uiManager.SetSelectButtonUnable ();
		
		yield return new WaitForSeconds (1f);
		
		uiManager.selectAni_1.SetTrigger (GameDefine.IdleToExit);
		yield return new WaitForSeconds (0.2f);
		uiManager.selectAni_2.SetTrigger (GameDefine.IdleToExit);
		yield return new WaitForSeconds (0.2f);
		uiManager.selectAni_3.SetTrigger (GameDefine.IdleToExit);
		yield return new WaitForSeconds (1f);
		
		GameData.getCount [0] = GameUtils.GetRandomNumForSelectButtons ();
		GameData.getCount [1] = GameUtils.GetRandomNumForSelectButtons ();
		GameData.getCount [2] = GameUtils.GetRandomNumForSelectButtons ();
		
		uiManager.SetSelectButtonText (SelectButtonType.SELECT_1, GameData.getCount [0].ToString ());
		uiManager.SetSelectButtonText (SelectButtonType.SELECT_2, GameData.getCount [1].ToString ());
		uiManager.SetSelectButtonText (SelectButtonType.SELECT_3, GameData.getCount [2].ToString ());
		
		uiManager.selectAni_1.SetTrigger (GameDefine.Enter);
		uiManager.selectAni_2.SetTrigger (GameDefine.Enter);
		uiManager.selectAni_3.SetTrigger (GameDefine.Enter);
		yield return new WaitForSeconds (0.8f);
		
		uiManager.SetTriggerAtCurSelectedButton (GameDefine.Enter);
		
		yield return new WaitForSeconds (0.7f);
		isShuffling = false;
		
		if (!forComputer) {
			uiManager.SetSelectButtonAble ();
			uiManager.RefreshItemButton (true);
			uiManager.RefreshShuffleButton(true);
		} else {
			uiManager.SetSelectButtonUnable ();
			uiManager.RefreshItemButton (false);
			uiManager.RefreshShuffleButton(false);
		}
		// Animator triggers stay set until consumed, so pending Enter triggers are cleared here
		// and cannot replay later.
		uiManager.selectAni_1.ResetTrigger (GameDefine.Enter);
		uiManager.selectAni_2.ResetTrigger (GameDefine.Enter);
		uiManager.selectAni_3.ResetTrigger (GameDefine.Enter);
	}


	
	public void UserSelect(int count)
	{
		Core.GamePlay().effectManager.TurnOffEventTextAll ();
		Core.GamePlay().uiManager.SetTriggerAtCurSelectedButton(GameDefine.Exit);
		StartCoroutine(UserSelect_Coroutine ( count));
	}
	
	/// <summary>
	/// The user's counterpart of ComputerSelect_Coroutine. After 1.5 s, and unless the game is
	/// ending, it starts the computer's turn.
	/// </summary>
	IEnumerator UserSelect_Coroutine(int count)
	{
		isComputerShffleUsed = false;

		GameData.currentTurnType = TurnType.User;
		
		//turn on effect
		Core.GamePlay().effectManager.TurnOnSelectEffect (TurnType.User, count.ToString (), ButtonColor.ROSE, Mark.NONE);

		Core.GamePlay().uiManager.SetSelectButtonUnable();


		yield return new WaitForSeconds(0.4f);
		Core.GamePlay().mapSetter.ShowSelectBound(count, true);
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(Core.GamePlay().mapSetter.DecreaseCoin_Coroutine(count, true));
		yield return new WaitForSeconds (0.2f);
		Core.GamePlay().mapSetter.DarkenSelectBound ();

		if (!GameData.shuffleBlockUsed || Core.GamePlay ().uiManager.curSelectedButtonIndex >= 4) {
			Core.GamePlay ().uiManager.RefreshCurSelectedGetCount ();
			Core.GamePlay ().uiManager.RefreshCurSelectedButton ();
			Core.GamePlay ().uiManager.SetTriggerAtCurSelectedButton (GameDefine.Enter);
		}
		
		GameData.shuffleBlockUsed = false;

		yield return new WaitForSeconds(1.5f);
		Core.GamePlay().uiManager.RefreshItemButton (false);
		if (GameData.currentTurnType != TurnType.GameEnding) {
			Algorithm();
		}
	}
	
	/// <summary>
	/// Skipped only in the GameWillEnd state, which nothing sets; MapSetter starts it once per game.
	/// It waits until every coin, diamond and present effect and every popup has finished before
	/// comparing totals.
	/// </summary>
	public IEnumerator CheckWinner()
	{
		if (GameData.currentTurnType != TurnType.GameWillEnd) {
			GameData.currentTurnType = TurnType.GameEnding;
			
			while(GameData.coinEffectList.Count != 0 ||GameData.diamondEffectList.Count != 0 ||GameData.presentEffectList.Count != 0 ||PopupManager.activePopups.Count > 0){
				yield return new WaitForSeconds(1);
			}
			
			bool isUserWon = false;
			
			// Ties count as a loss: 150 against 150 fails the strict comparison.
			if(GameData.tempCoinUser > GameData.tempCoinComputer) {
				isUserWon = true;
			}
			else {
				isUserWon = false;
			}
			
			StartCoroutine(GameEndFlow_Coroutine(isUserWon));
		}
		else {
			yield return null;
		}
	}
	
	/// <summary>
	/// Shows the result banner and sends the end event. A win plays the end effect, then opens the
	/// slot popup; a loss raises the consecutive-loss count and opens the lose popup.
	/// </summary>
	IEnumerator GameEndFlow_Coroutine(bool isWon)
	{
		//add final temp coin display for effect
		Core.GamePlay().uiManager.DisplayTempCoinTextAll();
		if (isWon) {
			//show win text
			Core.GamePlay().effectManager.TurnOnEventText(TextColor.RED);
			Core.GamePlay().effectManager.eventTextRed.GetComponent<UnityEngine.UI.Text>().text = "YOU\nWIN";
			Core.GamePlay ().uiManager.SetCharacterWinFor (true);
			GameUtils.SendGameEndEvent(1, -1);
		}
		else {
			//show lose text
			Core.GamePlay().effectManager.TurnOnEventText(TextColor.GREEN);
			Core.GamePlay().effectManager.eventTextGreen.GetComponent<UnityEngine.UI.Text>().text = "YOU\nLOSE";
			Core.GamePlay ().uiManager.SetCharacterWinFor (false);
			GameUtils.PlusConsecutiveLostCount();
			GameUtils.SendGameEndEvent(0, 1);
		}
		yield return new WaitForSeconds (1.5f);
		
		if (isWon) {
			yield return StartCoroutine (Core.GamePlay ().effectManager.CreateGameEndEffect_Coroutine (isWon));
			yield return new WaitForSeconds(1f);
			Core.GamePlay().popupManager_GamePlay.popupOpenerSlotPopup.OpenPopup();
		}
		else {
			Core.GamePlay().effectManager.TurnOffEventTextAll();
			Core.GamePlay().popupManager_GamePlay.popupOpenerLosePopup.OpenPopup ();
		}
	}
	
	public void GameEndFlow_AfterSlot()
	{
		StartCoroutine (GameEndFlow_AfterSlot_Coroutine ());
	}
	
	/// <summary>
	/// Big-win sequence with the radials shown during the effect; it needs "Radial_Root" with
	/// children "Radial1" and "Radial2". It waits for addCoinForEndList to empty before saving and
	/// opening the win popup.
	/// </summary>
	IEnumerator GameEndFlow_AfterSlot_Coroutine()
	{
		Core.GamePlay ().uiManager.SetCurrencyBoardForward ();
		GameObject radial = GameObject.Find ("Radial_Root");
		radial.transform.FindChild ("Radial1").gameObject.SetActive (true);
		radial.transform.FindChild ("Radial2").gameObject.SetActive (true);
		
		yield return StartCoroutine (Core.GamePlay ().effectManager.CreateGameEndBigWinEffect_Coroutine ());
		radial.transform.FindChild ("Radial1").gameObject.SetActive (false);
		radial.transform.FindChild ("Radial2").gameObject.SetActive (false);
		yield return new WaitForSeconds(1f);
		Core.GamePlay ().uiManager.SetCurrencyBoardBackward ();
		yield return StartCoroutine (Core.GamePlay ().effectManager.CreateGameEndFinalEffect_Coroutine ());

		yield return new WaitForSeconds(1f);
		
		while (GameData.addCoinForEndList.Count != 0) {
			yield return new WaitForSeconds(1f);
		}

		// The saved coin total becomes GameData.bigWinCoin itself, replacing the stored value
		// rather than adding to it.
		LocalDataManager.Save_COIN (GameData.bigWinCoin);
		
		Core.GamePlay ().effectManager.TurnOffEventTextAll ();
		Core.GamePlay ().popupManager_GamePlay.popupOpenerWinPopup.OpenPopup ();
	}
}
