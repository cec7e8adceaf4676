/*
 * Builds the GamePlay scene in code with the static helpers of Scenes. Build makes the camera and
 * canvas, then the two shop popups, so the currency board, the potion opener on GameFlowManager
 * and the match-end popups can each be handed the ones they need. UIManager and EffectManager take
 * their references by child path under the board and the select buttons. It ends by filling the
 * scene's own spawn pool with board pieces, effects and the slot reel.
 */
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// A match: the board, the five select buttons, the counters, the tutorial sets and the popups
/// of the match end.
/// </summary>
public static class GamePlayScene
{
	/// <summary>
	/// Order matters: the potions popup exists before the coins popup built with it, and the board
	/// and GameFlowManager exist before UIManager looks into the board and the select buttons bind
	/// to GameFlowManager.
	/// </summary>
	public static void Build()
	{
		Camera();
		GameObject canvas = Canvas();
		GameObject potionsPopup = Prefabs.PotionsPopup();
		GameObject coinsPopup = Prefabs.CoinsPopup(potionsPopup);
		GameObject board = CurrencyBoard(canvas, coinsPopup, potionsPopup);

		Add<GamePlay>("GamePlay", canvas);
		Add<MapSetter>("MapSetter", canvas);

		GameFlowManager gameFlowManager = Add<GameFlowManager>("GameFlowManager", canvas);
		Opener(gameFlowManager.gameObject, potionsPopup);

		UIManager uiManager = Add<UIManager>("UIManager", canvas);
		// One entry per enemy potion, the same count GameUtils.InitComputerItemCount restores the
		// enemy's potions to; the entries start as null.
		uiManager.enemyPotions = new GameObject[GameDefine.enemyPotionLength];
		uiManager.currencyBoard = board.transform;
		// These paths must match the child names CurrencyBoard creates; for a missing child
		// FindChild gives null and the GetComponent call on it throws.
		uiManager.coinText = board.transform.FindChild("UserCoins/InfoText").GetComponent<Text>();
		uiManager.potionText = board.transform.FindChild("UserPotions/InfoText").GetComponent<Text>();
		uiManager.coinAddButton = board.transform.FindChild("CoinAddButton").gameObject;
		uiManager.potionAddButton = board.transform.FindChild("PotionAddButton").gameObject;

		// Select buttons 1-3 take coins, 4 is the booster and 5 the reshuffle.
		AnimatedSelectButton[] buttons = new AnimatedSelectButton[5];
		for (int i = 0; i < 5; i++) {
			buttons[i] = Add<AnimatedSelectButton>("SelectButton_" + (i + 1), canvas);
			// UIManager takes these Animators below as selectAni_1 to selectAni_5.
			buttons[i].gameObject.AddComponent<Animator>();
		}
		// Button i calls OnClickSelect_(i + 1); AnimatedButton fires onClick on a left press of an
		// interactable, active button, not on release.
		buttons[0].onClick.AddListener(gameFlowManager.OnClickSelect_1);
		buttons[1].onClick.AddListener(gameFlowManager.OnClickSelect_2);
		buttons[2].onClick.AddListener(gameFlowManager.OnClickSelect_3);
		buttons[3].onClick.AddListener(gameFlowManager.OnClickSelect_4);
		buttons[4].onClick.AddListener(gameFlowManager.OnClickSelect_5);
		uiManager.selectAni_1 = buttons[0].GetComponent<Animator>();
		uiManager.selectAni_2 = buttons[1].GetComponent<Animator>();
		uiManager.selectAni_3 = buttons[2].GetComponent<Animator>();
		uiManager.selectAni_4 = buttons[3].GetComponent<Animator>();
		uiManager.selectAni_5 = buttons[4].GetComponent<Animator>();
		uiManager.selectBox_1 = buttons[0].GetComponent<Image>();
		uiManager.selectBox_2 = buttons[1].GetComponent<Image>();
		uiManager.selectBox_3 = buttons[2].GetComponent<Image>();
		uiManager.selectBox_4 = buttons[3].GetComponent<Image>();
		uiManager.selectBox_5 = buttons[4].GetComponent<Image>();
		uiManager.selectText_1 = buttons[0].transform.FindChild("Text").GetComponent<Text>();
		uiManager.selectText_2 = buttons[1].transform.FindChild("Text").GetComponent<Text>();
		uiManager.selectText_3 = buttons[2].transform.FindChild("Text").GetComponent<Text>();
		uiManager.selectText_4 = buttons[3].transform.FindChild("Text").GetComponent<Text>();
		// Button 5 shows an image where 1 to 4 show a count text, and buttons 4 and 5 also carry a
		// price text for the potions the booster and shuffle cost.
		uiManager.selectImage_5 = buttons[4].transform.FindChild("Image").GetComponent<Image>();
		uiManager.boosterPriceText = buttons[3].transform.FindChild("PriceText").GetComponent<Text>();
		uiManager.shufflePriceText = buttons[4].transform.FindChild("PriceText").GetComponent<Text>();

		EffectManager effectManager = Add<EffectManager>("EffectManager", canvas);
		effectManager.userTotalCoin = board.transform.FindChild("UserCoins");

		Add<SpritePool>("SpritePool");

		TutorialManager tutorialManager = Add<TutorialManager>("TutorialManager", canvas);
		tutorialManager.tutorialSet_1 = TutorialSet("TutorialSet_1", tutorialManager.gameObject);
		tutorialManager.tutorialSet_2 = TutorialSet("TutorialSet_2", tutorialManager.gameObject);
		tutorialManager.tutorialSet_3 = TutorialSet("TutorialSet_3", tutorialManager.gameObject);
		tutorialManager.tutorialSet_4 = TutorialSet("TutorialSet_4", tutorialManager.gameObject);
		tutorialManager.tutorialSet_5 = TutorialSet("TutorialSet_5", tutorialManager.gameObject);
		tutorialManager.sensor = Add<Sensor>("Sensor", canvas).gameObject;

		Add<RecordManager>("RecordButton", canvas);

		PopupManager_GamePlay popupManager = Add<PopupManager_GamePlay>("PopupManager_GamePlay");
		// Each match-end opener sits on its own child of the popup manager; the slot and quit
		// popups are built with a shop popup.
		popupManager.popupOpenerLosePopup = Opener(Obj("PopupOpener_Lose", popupManager.gameObject), Prefabs.PopupLose());
		popupManager.popupOpenerWinPopup = Opener(Obj("PopupOpener_Win", popupManager.gameObject), Prefabs.PopupWin());
		popupManager.popupOpenerSlotPopup = Opener(Obj("PopupOpener_Slot", popupManager.gameObject), Prefabs.PopupSlot(potionsPopup));
		popupManager.popupOpenerQuitPopup_GamePlay = Opener(Obj("PopupOpener_QuitPopup_GamePlay", popupManager.gameObject), Prefabs.PopupQuitGamePlay(coinsPopup));

		Add<PrefabList>("PrefabList");
		SharedButtons(canvas, coinsPopup, potionsPopup);

		GameObject radial = Obj("Radial_Root", canvas);
		Obj("Radial1", radial, false);
		Obj("Radial2", radial, false);

		// Holds the pieces only a match spawns; the shop reward icons and the select marker are in
		// CommonPool, which persists across scene loads.
		Pool("GamePlayPool",
			Prefabs.Plain<Tile>("Tile"), Prefabs.Plain<Coin>("Coin"), Prefabs.Plain("TowerCoin"), Prefabs.Plain("TowerBag"),
			Prefabs.Plain("CoinEffect"), Prefabs.Plain("CrashEffect"), Prefabs.Plain("BombEffect"), Prefabs.Plain("PresentEffect"),
			Prefabs.Plain("ShieldEffect"), Prefabs.Plain<CSFramework.CustomSlot>("Custom_Slot"));
	}

	/// <summary>
	/// A tutorial set, hidden until its level shows it, with its pointing hand.
	/// </summary>
	static GameObject TutorialSet(string name, GameObject parent)
	{
		GameObject set = Obj(name, parent, false);
		Add<Hand>("Hand", set);
		return set;
	}
}
