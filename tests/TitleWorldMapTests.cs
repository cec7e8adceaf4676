/*
 * Tests that drive the Title and WorldMap scenes through TestGame by loading scenes, clicking
 * handlers on named objects, pressing keys and waiting. They then check saved progress through
 * LocalDataManager, UI texts, open popups and the current scene. Most tests start from WorldMapAt
 * with a saved level. Balls and Expected compare the map's level balls as "index:kind" strings,
 * and ContentY reads the map's scroll position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleWorldMapTests
{
	/// <summary>The level balls on the map, "level:kind", bottom first.</summary>
	static string[] Balls()
	{
		// Instantiated balls carry a "(Clone)" suffix, which is stripped so the kind matches the
		// prefab name.
		return Core.WorldMap().levelBallSetter.levelBall
			.Select(b => b.GetComponent<LevelBall>().LevelIndex + ":" + b.name.Replace("(Clone)", "")).ToArray();
	}

	static string[] Expected(int first, int gid)
	{
		// Builds ten consecutive levels from first. For example, Expected(11, 13) gives 11 and 12
		// as OpenLevel, 13 as HeadmostLevel, and 14 to 20 as UnlockLevel.
		return Enumerable.Range(first, 10)
			.Select(l => l + ":" + (l == gid ? "HeadmostLevel" : l > gid ? "UnlockLevel" : "OpenLevel")).ToArray();
	}

	/// <summary>
	/// The local y of the scrolled content shows which ball the map is focused on.
	/// </summary>
	static float ContentY() { return Core.WorldMap().levelBallSetter.content.localPosition.y; }

	// ### Title

	[Fact]
	public void TitleFirstRunSavesStartingDataShowsCoinsAndPlayGoesToWorldMap()
	{
		using (var game = new TestGame()) {
			game.Load("Title");
			// A fresh save starts with 1000 coins, 7 potions and GID 1, and the title text shows
			// the coin count.
			Assert.Equal(1000, LocalDataManager.Load_COIN());
			Assert.Equal(7, LocalDataManager.Load_POTION());
			Assert.Equal(1, LocalDataManager.Load_GID());
			Assert.Equal("1000", TestGame.Text("Title/testText"));

			game.Click("PlayButton", "PerformTransition");
			Assert.Equal("WorldMap", TestGame.Scene);
		}
	}

	[Fact]
	public void TitleEscapeAsksToExitAndQuitEndsTheApp()
	{
		using (var game = new TestGame()) {
			game.Load("Title");
			game.Key(KeyCode.Escape);
			Assert.Equal("Exit Game?", TestGame.Text("headlineText"));
			game.Click("PopupQuitWorldMap(Clone)", "OnClickQuit");
			Assert.True(Engine.QuitRequested);
		}
	}

	// ### World map

	[Fact]
	public void WorldMapShowsTheTenBallsOfTheSavedWorld()
	{
		using (var game = new TestGame()) {
			// Saved level 13 lies in world 2, so the map shows levels 11 to 20.
			game.WorldMapAt(13);
			Assert.Equal(Expected(11, 13), Balls());
			Assert.Equal("World\n2", TestGame.Text("currentStage/Text"));
			Assert.Equal("7", TestGame.Text("UserPotions/InfoText"));
			Assert.Null(TestGame.Popup<PopupPlayLevel>());
		}
	}

	[Fact]
	public void ChoosingALevelShowsItsFeeAndPlayStartsTheMatch()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Click("WorldMap", "OnClickLevelBall", 12);
			Assert.Equal("Level 12", TestGame.Text("TargetLevelText"));
			Assert.Equal(GameUtils.GetGameFee(12), TestGame.Text("PlayButton/Text"));

			game.Click("PopupPlayLevel(Clone)", "OnClickPlay");
			Assert.Equal("GamePlay", TestGame.Scene);
			Assert.Equal(12, GameData.currentPlayLevel);
		}
	}

	[Fact]
	public void PlayWithTooFewCoinsOpensTheCoinShopInstead()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			// Sets the coins to one below the level 12 fee, which is parsed from its string form,
			// so Play cannot pay.
			LocalDataManager.Save_COIN(int.Parse(GameUtils.GetGameFee(12)) - 1);
			game.Click("WorldMap", "OnClickLevelBall", 12);
			game.Click("PopupPlayLevel(Clone)", "OnClickPlay");
			Assert.Equal("WorldMap", TestGame.Scene);
			Assert.NotNull(TestGame.Popup<CoinsPopup_Edited>());
			Assert.False(Core.WorldMap().uiManager_WorldMap.coinAddButton.activeSelf);
		}
	}

	[Fact]
	public void NextAndPreviousWorldRebuildTheMapFocusedOnTheEntryBall()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			// Moving one world ahead shows balls 21 to 30, but the saved GID stays 13, so all of
			// them are locked.
			game.Click("WorldMap", "OnClickGoToNextStage");
			Assert.Equal(Expected(21, 13), Balls());
			Assert.Equal(944f, ContentY(), 2);

			game.Click("WorldMap", "OnClickGoToPrevStage");
			game.Click("WorldMap", "OnClickGoToPrevStage");
			Assert.Equal(Expected(1, 13), Balls());
			// After stepping back to world 1, the content sits nine ball spacings of 188.8 below
			// the world 3 position: 944 - 1699.2 = -755.2.
			Assert.Equal(944f - 9 * 188.8f, ContentY(), 2);
			Assert.Null(TestGame.Popup<PopupPlayLevel>());
		}
	}

	[Fact]
	public void WorldMapEscapeAsksToGoToTitleAndQuitLoadsIt()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Key(KeyCode.Escape);
			Assert.Equal("Go To Title", TestGame.Text("headlineText"));
			game.Click("PopupQuitWorldMap(Clone)", "OnClickQuit");
			Assert.Equal("Title", TestGame.Scene);
			Assert.False(Engine.QuitRequested);
		}
	}

	[Theory]
	[InlineData("OnClickClose")]
	[InlineData("OnClickLater")]
	[InlineData("OnClickSure")]
	public void RateMeOpensAfterAHeadmostWinIntoWorldThreeAndAnyAnswerCompletesIt(string answer)
	{
		using (var game = new TestGame()) {
			game.Load("Title");
			LocalDataManager.Save_GID(21);
			GameData.needLevelPopup = true;	// as PopupWin sets it after a headmost win
			game.Load("WorldMap");
			Assert.NotNull(TestGame.Popup<PopupRateMe>());
			Assert.Null(TestGame.Popup<PopupPlayLevel>());

			game.Click("PopupRateMe(Clone)", answer);
			game.Wait(0.1f);
			// Each of the three answers stores 100 under RATE_COMPLETE. The short wait lets the
			// popup close before the check.
			Assert.Equal(100, PlayerPrefs.GetInt(PopupRateMe.RATE_COMPLETE, 0));
			Assert.Null(TestGame.Popup<PopupRateMe>());
		}
	}

	[Fact]
	public void DebugKeysMoveTheSavedProgress()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			// A raises the saved GID by one and S lowers it, and the map's balls are rebuilt after
			// each press.
			game.Key(KeyCode.A);
			Assert.Equal(14, LocalDataManager.Load_GID());
			Assert.Equal(Expected(11, 14), Balls());
			game.Key(KeyCode.S);
			game.Key(KeyCode.S);
			Assert.Equal(12, LocalDataManager.Load_GID());
			Assert.Equal(Expected(11, 12), Balls());
		}
	}

	// ### Rules the jobs rest on

	[Fact]
	public void TitleKeepsSavedDataOnLaterRuns()
	{
		using (var game = new TestGame()) {
			game.Load("Title");
			LocalDataManager.Save_COIN(250);
			LocalDataManager.Save_POTION(3);
			LocalDataManager.Save_GID(40);
			// Loading Title a second time keeps the saved values instead of writing the starting
			// data again.
			game.Load("Title");
			Assert.Equal(250, LocalDataManager.Load_COIN());
			Assert.Equal(3, LocalDataManager.Load_POTION());
			Assert.Equal(40, LocalDataManager.Load_GID());
			Assert.Equal("250", TestGame.Text("Title/testText"));
		}
	}

	[Theory]
	[InlineData("Title")]
	[InlineData("WorldMap")]
	public void EscapeClosesOpenPopupsInsteadOfAskingToQuit(string scene)
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Load(scene);
			// The first Escape opens one quit popup. The second Escape closes it instead of adding
			// another.
			game.Key(KeyCode.Escape);
			Assert.Equal(1, PopupManager.GetActivePopupCount());
			game.Key(KeyCode.Escape);
			game.Wait(0.1f);
			Assert.Equal(0, PopupManager.GetActivePopupCount());
		}
	}

	/// <summary>Without a pending win the level opens by itself only for a fresh player.</summary>
	[Theory]
	[InlineData(1, true)]
	[InlineData(2, false)]
	[InlineData(11, false)]
	public void MapOpensThePlayPopupByItselfOnlyOnTheFirstLevel(int gid, bool opens)
	{
		using (var game = new TestGame()) {
			// Only GID 1 opens the play popup without a pending win. GID 2 and GID 11 open
			// nothing.
			game.WorldMapAt(gid);
			Assert.Equal(opens, TestGame.Popup<PopupPlayLevel>() != null);
		}
	}

	/// <summary>After a headmost win the next level opens, unless rate-me takes its place.</summary>
	[Theory]
	[InlineData(11, 0)]	// world 2
	[InlineData(22, 0)]	// not the first ball of the world
	[InlineData(21, 100)]	// already rated
	public void HeadmostWinOpensTheNextLevelWhenRateMeDoesNotApply(int gid, int rated)
	{
		using (var game = new TestGame()) {
			game.Load("Title");
			LocalDataManager.Save_GID(gid);
			// Rate-me is shown only when all of these hold: the GID is 21, the first ball of world
			// 3, and RATE_COMPLETE is not yet 100. Each data row breaks exactly one of these
			// conditions.
			PlayerPrefs.SetInt(PopupRateMe.RATE_COMPLETE, rated);
			GameData.needLevelPopup = true;
			game.Load("WorldMap");
			Assert.Null(TestGame.Popup<PopupRateMe>());
			Assert.Equal("Level " + gid, TestGame.Text("TargetLevelText"));
		}
	}

	[Fact]
	public void WorldButtonsStopAtTheFirstAndLastWorld()
	{
		using (var game = new TestGame()) {
			// Level 5 is in world 1, so the previous button is hidden and clicking it still leaves
			// the view at world 1.
			game.WorldMapAt(5);
			Assert.False(Core.WorldMap().stageSetter.prevStage.gameObject.activeSelf);
			game.Click("WorldMap", "OnClickGoToPrevStage");
			Assert.Equal(1, GameData.currentViewStage);

			// Level 75 is in world 8, the last world, so the next button reads "Coming Soon!" and
			// the map stays on levels 71 to 80.
			game.WorldMapAt(75);
			Assert.Equal("Coming\nSoon!", TestGame.Text("nextStage/Text"));
			game.Click("WorldMap", "OnClickGoToNextStage");
			Assert.Equal(8, GameData.currentViewStage);
			Assert.Equal(Expected(71, 75), Balls());
		}
	}
}
