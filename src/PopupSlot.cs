/*
 * Runs the slot-machine popup after a game. Each opening spawns a pooled slot, wires its callbacks
 * to this component and starts a round. The spin button moves through the UNABLE, SPIN and STOP
 * states, driven by the slot callbacks. The first reel start charges potions, hit processing picks
 * a result message and GameData.bigWinRound, and round completion shows the result for two seconds
 * before handing control to the game-end flow and closing. On level 1, a tutorial overlay, shown
 * in at most three openings, makes one spin free.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CSFramework;
using PathologicalGames;

public class PopupSlot : MonoBehaviour 
{
	public CustomSlot customSlot;

	public Text bigWinText;
	private string bigWinString;

	public GameObject closeBtn;

	public Transform spinBtn;
	/// <summary>
	/// Spin reads this state: UNABLE ignores presses, SPIN checks potions before playing, and STOP
	/// skips the potion check and calls Play on the running slot.
	/// </summary>
	public SlotButtonState buttonState;

	public Text spinPriceText;

	// ### Slot Tutorail
	public GameObject slotTutorialSet;
	/// <summary>
	/// Becomes true only three seconds after a tutorial opening begins, and Spin ignores presses
	/// until then.
	/// </summary>
	bool isTutorialReady = false;
	/// <summary>
	/// Marks an opening in which the tutorial applies; CheckTutorialSet sets it on every opening.
	/// </summary>
	bool isTutorialCondition = false;
	
	// ### Custom Open
	public void OpenCustom()
	{
		// A slot left over from an earlier opening loses this popup's listeners and is despawned,
		// so listeners never pile up on a reused instance.
		if(customSlot != null)
		{
			customSlot.callbacks.onActivated.RemoveListener(OnActivated);
			customSlot.callbacks.onDeactivated.RemoveListener(OnDeactivated);
			customSlot.callbacks.onRoundStart.RemoveListener(OnRoundStart);
			customSlot.callbacks.onReelStart.RemoveListener(OnReelStart);
			customSlot.callbacks.onReelStop.RemoveListener(OnReelStop);
			customSlot.callbacks.onProcessHit.RemoveListener(OnProcessHit);
			customSlot.callbacks.onRoundComplete.RemoveListener(OnRoundComplete);
			customSlot.callbacks.onSlotStateChange.RemoveListener(OnSlotStateChange);
			PoolManager.Pools["GamePlayPool"].Despawn(customSlot.transform);
		}
		// The new slot goes under CustomSlot_Root. Listeners are added below, before Activate and
		// StartRound, so callbacks raised by those calls reach this popup.
		customSlot = PoolManager.Pools["GamePlayPool"].Spawn("Custom_Slot").GetComponent<CustomSlot>();
		customSlot.transform.SetParent(transform.FindChild("CustomSlot_Root"));

		// The button starts greyed and UNABLE, and OnActivated switches it to SPIN.
		SetSpinButtonUnable();

		Debug.Log("PopupSlot / OpenCustom");

		// 콜백 추가
		customSlot.callbacks.onActivated.AddListener(OnActivated);
		customSlot.callbacks.onDeactivated.AddListener(OnDeactivated);
		customSlot.callbacks.onRoundStart.AddListener(OnRoundStart);
		customSlot.callbacks.onReelStart.AddListener(OnReelStart);
		customSlot.callbacks.onReelStop.AddListener(OnReelStop);
		customSlot.callbacks.onProcessHit.AddListener(OnProcessHit);
		customSlot.callbacks.onRoundComplete.AddListener(OnRoundComplete);
		customSlot.callbacks.onSlotStateChange.AddListener(OnSlotStateChange);

		customSlot.Activate();
		customSlot.StartRound();
		customSlot.symbolGen.Generate();

		// Initialize runs after the round has started. It restores the close button and clears the
		// result text, then checks the tutorial and sets the bet.
		Initialize();
	}

	void CheckTutorialSet()
	{
		slotTutorialSet.SetActive(false);
		isTutorialReady = false;

		// With no saved count, the tutorial counts as never shown.
		int tutorialCount = 0;

		if(ES2.Exists(DefineKey.FileName_SLOT_TUTORIAL_COUNT))
		{
			tutorialCount = ES2.Load<int>(DefineKey.FileName_SLOT_TUTORIAL_COUNT);
		}

		// The tutorial count is saved when the popup opens, before the overlay shows, so closing
		// the popup still uses one of the three showings.
		if(GameData.currentPlayLevel == 1 && tutorialCount < 3)
		{
			isTutorialCondition = true;
			tutorialCount++;
			ES2.Save<int>(tutorialCount, DefineKey.FileName_SLOT_TUTORIAL_COUNT);
		}
		else
		{
			isTutorialCondition = false;
		}

		if(isTutorialCondition)
		{
			// Overwrites the price of GameDefine.spinPrice that Initialize set just before, so the
			// tutorial spin shows 0.
			spinPriceText.text = "0";
			StartCoroutine(SetTutorialSet_Coroutine());
		}
	}

	IEnumerator SetTutorialSet_Coroutine()
	{
		// Presses during these three seconds do nothing, because isTutorialReady is still false.
		yield return new WaitForSeconds(3f);
		slotTutorialSet.SetActive(true);
		isTutorialReady = true;
	}

	public virtual void Initialize()
	{
		closeBtn.SetActive(true);
		bigWinText.gameObject.SetActive(false);
		bigWinString = string.Empty;

		spinPriceText.text = GameDefine.spinPrice.ToString();

		// Sound - Intro
		SoundEffectManager.Instance().PlayIntro();

		CheckTutorialSet();
		RefreshBet();
	}

	/// <summary>
	/// While the tutorial overlay is active the spin is free and the overlay is hidden. Otherwise
	/// spinPrice is subtracted from the saved potions, for example 10 potions at a price of 3 saves
	/// 7.
	/// </summary>
	void PayPotion()
	{
		if(!slotTutorialSet.activeInHierarchy)
		{
			int curPotion = LocalDataManager.Load_POTION();

			curPotion -= GameDefine.spinPrice;

			LocalDataManager.Save_POTION(curPotion);
		}
		else
		{
			slotTutorialSet.SetActive(false);
		}

		// Sound - pay
		SoundEffectManager.Instance().PlayPay();

		// Sound - Spin
		SoundEffectManager.Instance().PlaySpin();

		// Sound - Spin Loop On
		SoundEffectManager.Instance().PlaySpinLoop();
	}

	/// <summary>
	/// Shows the grey button with the Spin label raised and the potion icon visible; Spin ignores
	/// presses in this state.
	/// </summary>
	void SetSpinButtonUnable()
	{
		spinBtn.FindChild("Button").GetComponent<Image>().sprite = Core.GamePlay().spritePool.buttonGreyBasic;

		Transform t = spinBtn.FindChild("Text");
		t.GetComponent<Text>().text = "Spin";
		t.localPosition = new Vector3(7, 42, 0);

		spinBtn.FindChild("Potion_Root").gameObject.SetActive(true);

		buttonState = SlotButtonState.UNABLE;
	}

	void SetSpinButtonSpin()
	{
		spinBtn.FindChild("Button").GetComponent<Image>().sprite = Core.GamePlay().spritePool.buttonGreenBasic;

		Transform t = spinBtn.FindChild("Text");
		t.GetComponent<Text>().text = "Spin";
		t.localPosition = new Vector3(7, 42, 0);

		spinBtn.FindChild("Potion_Root").gameObject.SetActive(true);

		buttonState = SlotButtonState.SPIN;
	}

	void SetSpinButtonStop()
	{
		spinBtn.FindChild("Button").GetComponent<Image>().sprite = Core.GamePlay().spritePool.buttonPinkBasic;

		Transform t = spinBtn.FindChild("Text");
		t.GetComponent<Text>().text = "Stop";
		// The label drops to y 7 because the potion icon beside it is hidden in this state.
		t.localPosition = new Vector3(7, 7, 0);

		spinBtn.FindChild("Potion_Root").gameObject.SetActive(false);

		buttonState = SlotButtonState.STOP;
	}

	void RefreshBet()
	{
		// The bet is fixed at 1 on every opening.
		customSlot.SetBet(1);
	}

	public void Spin()
	{
		if(buttonState == SlotButtonState.UNABLE)
		{
			return;
		}

		// In a tutorial opening, presses before the overlay appears are dropped.
		if(isTutorialCondition && !isTutorialReady)
		{
			return;
		}

		// The potion check is skipped while the overlay shows, since that spin costs nothing.
		if(!slotTutorialSet.activeInHierarchy)
		{
			int curPotion = LocalDataManager.Load_POTION();

			// Only the SPIN state checks potions. A shortage opens the linked popup, sends an
			// event and hides the potions popup's add buttons if that popup is found.
			if(GameDefine.spinPrice > curPotion && buttonState == SlotButtonState.SPIN)
			{
				GetComponent<PopupOpener>().OpenPopup();
				// 포션 모자름 이벤트 (슬롯)
				GameUtils.SendCustomEvent("LACK_OF_POTION_FOR_SLOT");

				PotionsPopup_Edited potionsPopup_Edited = PopupManager.GetPopup<PotionsPopup_Edited>();
				if(potionsPopup_Edited != null)
				{
					potionsPopup_Edited.TurnOffAddButtons();
				}

				return;
			}
		}

		Debug.Log("Spin");

		// Close stays hidden for the rest of this opening; Initialize shows it again on the next
		// one.
		closeBtn.SetActive(false);
		customSlot.Play();
	}

	public void CancelGame()
	{
		Debug.Log("CancelGame");

		// 슬롯으로 외부 이벤트 - 이전화면으로 선택
		GameUtils.SendSlotEvent(0, -1);

		Core.GamePlay().gameFlowManager.GameEndFlow_AfterSlot();

		GetComponent<Popup>().Close();
	}

	// ### 슬롯 콜백들
	public virtual void OnActivated()
	{
		Debug.Log("onActivated");

		// Only UNABLE moves to SPIN, so an activation never overrides a running STOP state.
		if(buttonState == SlotButtonState.UNABLE)
		{
			SetSpinButtonSpin();
		}
	}

	public virtual void OnDeactivated()
	{
		Debug.Log("onDeactivated");
	}

	public virtual void OnRoundStart()
	{
		Debug.Log("onRoundStart");
	}

	public virtual void OnReelStart(ReelInfo info)
	{
		// Only the first reel switches to STOP and charges, so a spin of several reels pays once.
		if (info.isFirstReel)
		{
			SetSpinButtonStop();
			PayPotion();
			Core.GamePlay().uiManager.DisplayPotionText();
		}
	}

	public virtual void OnReelStop(ReelInfo info)
	{
		Debug.Log("onStopReel");
		
		// Sound - Button Click
		SoundEffectManager.Instance().PlaySoundClick();
		
		// Any reel stop makes the button UNABLE, so Stop works only until the first reel halts.
		SetSpinButtonUnable();
	}

	public virtual void OnProcessHit(HitInfo info)
	{
		// For each listed payout, bigWinRound is one less than the payout, for example payout 5
		// gives 4. Any other payout, including 0, clears the message and sets 0.
		switch(info.payout)
		{
			case 2:
				bigWinString = "Double Win!\nX 2";
				GameData.bigWinRound = 1;
			break;

			case 3:
				bigWinString = "Triple Win!\nX 3";
				GameData.bigWinRound = 2;
			break;

			case 5:
				bigWinString = "Quintuple Win!\nX 5";
				GameData.bigWinRound = 4;
			break;

			case 7:
				bigWinString = "Lucky Win!\nX 7";
				GameData.bigWinRound = 6;
			break;

			case 10:
				bigWinString = "Big Win!\nX 10";
				GameData.bigWinRound = 9;
			break;

			default:
				bigWinString = string.Empty;
				GameData.bigWinRound = 0;
			break;
		}

		if(info.payout > 0)
		{
			// Sound - Hit
			SoundEffectManager.Instance().PlayHit();
		}
	}

	public virtual void OnRoundComplete()
	{
		Debug.Log("onRoundComplete");

		StartCoroutine(OnRoundComplete_Coroutine());
	}

	IEnumerator OnRoundComplete_Coroutine()
	{
		// An empty message means no listed payout. The event reports 1 for a loss and bigWinRound
		// + 1 otherwise, for example 3 for a triple win.
		if(bigWinString == string.Empty)
		{
			bigWinString = "Better Luck\nNext Time..";

			// 슬롯 결과 이벤트
			GameUtils.SendSlotEvent(1, 1);
		}
		else
		{
			// 슬롯 결과 이벤트
			GameUtils.SendSlotEvent(1, GameData.bigWinRound + 1);
		}

		// Round 9 plays the big-win sound, 1, 2, 4 and 6 play the win sound, and 0 plays the lose
		// sound.
		switch(GameData.bigWinRound)
		{
			case 1:
				SoundEffectManager.Instance().PlayWin();
			break;

			case 2:
				SoundEffectManager.Instance().PlayWin();
			break;

			case 4:
				SoundEffectManager.Instance().PlayWin();
			break;

			case 6:
				SoundEffectManager.Instance().PlayWin();
			break;

			case 9:
				SoundEffectManager.Instance().PlayBigWin();
			break;

			case 0:
				SoundEffectManager.Instance().PlayLose();
			break;
		}

		bigWinText.gameObject.SetActive(true);
		bigWinText.text = bigWinString;

		// The result stays on screen two seconds before the game-end flow continues and the popup
		// closes.
		yield return new WaitForSeconds(2f);

		Core.GamePlay().gameFlowManager.GameEndFlow_AfterSlot();

		GetComponent<Popup>().Close();
	}

	public virtual void OnSlotStateChange()
	{
	}
}
