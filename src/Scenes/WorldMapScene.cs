/*
 * Builds the world map scene on a fresh camera and canvas. The shop popups come first because the
 * currency board, the play-level popup and the shared buttons all open them. The map's setters get
 * empty arrays of fixed size, and the UI manager is pointed at the board's children. Last comes a
 * pool of the three level-ball prefabs.
 */
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// The world map: ten level balls of the viewed world, the world cards, the counters and the
/// popups it opens.
/// </summary>
public static class WorldMapScene
{
	public static void Build()
	{
		Camera();
		GameObject canvas = Canvas();
		GameObject potionsPopup = Prefabs.PotionsPopup();
		// The coins popup carries an opener for the potions popup, so the potions popup must
		// already exist.
		GameObject coinsPopup = Prefabs.CoinsPopup(potionsPopup);
		GameObject board = CurrencyBoard(canvas, coinsPopup, potionsPopup);

		WorldMap worldMap = Add<WorldMap>("WorldMap", canvas);
		Transition(Obj("SceneTransition_WorldMap", Obj("SceneTransition", worldMap.gameObject)), "WorldMap");

		LevelBallSetter levelBallSetter = Add<LevelBallSetter>("LevelBallSetter", canvas);
		// Ten entries, one for each level ball of the viewed world.
		levelBallSetter.levelBallPos = new Transform[10];
		levelBallSetter.controller = new AnimatorOverrideController[10];

		Add<StageSetter>("StageSetter", canvas).cookie = new Image[9];

		PopupManager_WorldMap popupManager = Add<PopupManager_WorldMap>("PopupManager_WorldMap");
		// Each opener sits on its own child object, so the manager holds three separate
		// PopupOpener components.
		popupManager.popupOpenerPlayLevelPopup = Opener(Obj("PopupOpener_PlayLevel", popupManager.gameObject), Prefabs.PopupPlayLevel(coinsPopup));
		popupManager.popupOpenerQuitPopup_WorldMap = Opener(Obj("PopupOpener_QuitPopup_WorldMap", popupManager.gameObject), Prefabs.PopupQuitWorldMap());
		popupManager.rateMePopup = Opener(Obj("PopupOpener_RateMe", popupManager.gameObject), Prefabs.PopupRateMe());

		Add<SpritePool_WorldMap>("SpritePool_WorldMap").stageCookieImage = new Sprite[BuildSet.maxStage];

		UIManager_WorldMap uiManager = Add<UIManager_WorldMap>("UIManager_WorldMap");
		uiManager.currencyBoard = board.transform;
		// These paths name children under the board built above, so the board must come first.
		uiManager.coinText = board.transform.FindChild("UserCoins/InfoText").GetComponent<Text>();
		uiManager.potionText = board.transform.FindChild("UserPotions/InfoText").GetComponent<Text>();
		uiManager.coinAddButton = board.transform.FindChild("CoinAddButton").gameObject;
		uiManager.potionAddButton = board.transform.FindChild("PotionAddButton").gameObject;

		Add<PrefabList>("PrefabList");
		SharedButtons(canvas, coinsPopup, potionsPopup);

		// Each of the three prefabs gets a LevelBall and an Animator.
		Pool("WorldMapPool", Prefabs.LevelBall("HeadmostLevel"), Prefabs.LevelBall("UnlockLevel"), Prefabs.LevelBall("OpenLevel"));
	}
}
