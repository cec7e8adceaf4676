/*
 * Drives real matches through TestGame. Tests load scenes, click objects by name and handler,
 * press keys, and wait simulated seconds or until a condition holds. They then check the static
 * GameData, the coins and potions saved in LocalDataManager, the on-screen texts and the open
 * popups. Most tests start from game.Match(level). The rule tests at the end set GameData fields
 * directly and call GameUtils with no game running.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of a match in progress: the deal, the turns, the paid items, leaving, recording,
/// tutorials and the debug inputs.</summary>
public class GamePlayTests
{
	/// <summary>
	/// coinSet entries that are null count as empty places, so the non-null ones are the items
	/// still on the board.
	/// </summary>
	static int ItemsOnBoard() { return GameData.coinSet.Count(c => c != null); }

	[Fact]
	public void TheDealChargesTheLevelFeeTileByTile()
	{
		using (var game = new TestGame()) {
			// Level 11: fee 155 over 6x6 tiles, 4 a tile, the last tile 4 + 11.
			game.Load("Title");
			GameData.currentPlayLevel = 11;
			game.Load("GamePlay");
			game.Wait(0.5f);
			// Half a second in, the deal is only part done: between 2 and 35 of the 36 tiles are
			// placed, each already charged 4. With 10 dealt, for example, the coins read 1000 - 40
			// = 960.
			int dealt = ItemsOnBoard();
			Assert.InRange(dealt, 2, 35);
			Assert.Equal(1000 - 4 * dealt, LocalDataManager.Load_COIN());
			game.Wait(15);
			Assert.Equal(TurnType.WaitingUser, GameData.currentTurnType);
			// After the deal the whole fee is charged: 35 tiles at 4 plus 4 + 11 on the last gives
			// 155, leaving 845.
			Assert.Equal(1000 - 155, LocalDataManager.Load_COIN());
			Assert.Equal("845", TestGame.Text("UserCoins/InfoText"));
		}
	}

	[Fact]
	public void CountsAndRepliesTakeCoinsUntilTheBoardIsEmpty()
	{
		using (var game = new TestGame()) {
			game.Match(1);
			// The assert after the click takes 16 as level 1's starting gameMax and getCount[2] as
			// the amount SelectButton_3 removes.
			int count = GameData.getCount[2];
			game.Click("SelectButton_3", "OnPointerDown");
			game.WaitUntil(() => GameData.currentTurnType == TurnType.WaitingComputer);
			Assert.Equal(16 - count, GameData.gameMax);
			Assert.True(GameData.tempCoinUser > 0);
			// Only the user's tally grows on the user's turn. The computer's reply then raises its
			// own tally and brings turnCount to 2.
			Assert.Equal(0, GameData.tempCoinComputer);
			game.WaitUntil(() => GameData.currentTurnType == TurnType.WaitingUser);
			Assert.True(GameData.gameMax < 16 - count);
			Assert.True(GameData.tempCoinComputer > 0);
			Assert.Equal(2, GameData.turnCount);
			// PlayOut keeps the match going until gameMax reaches 0 and no item is left on the
			// board.
			game.PlayOut();
			Assert.Equal(0, GameData.gameMax);
			Assert.Equal(0, ItemsOnBoard());
		}
	}

	[Fact]
	public void BoosterAndReshufflePayInPotionsAndTheShopOpensWhenShort()
	{
		using (var game = new TestGame()) {
			game.Match(6);
			game.Click("SelectButton_5", "OnPointerDown");
			game.Wait(0.2f);
			// SelectButton_5 is the reshuffle. It takes 2 of the 7 potions a match starts with,
			// and the turn stays with the user once the shuffle ends.
			Assert.Equal(7 - 2, LocalDataManager.Load_POTION());
			game.WaitUntil(() => !Core.GamePlay().gameFlowManager.isShuffling);
			Assert.Equal(TurnType.WaitingUser, GameData.currentTurnType);

			// The booster's price is read from its label, because it changes with how much of the
			// board is left.
			int price = int.Parse(TestGame.Text("SelectButton_4/PriceText"));
			int top = GameData.gameMax;
			game.Click("SelectButton_4", "OnPointerDown");
			game.Wait(0.2f);
			Assert.Equal(5 - price, LocalDataManager.Load_POTION());
			game.WaitUntil(() => GameData.currentTurnType == TurnType.WaitingComputer);
			// The booster lowers gameMax by GameUtils.GetItemNum() in one pick and passes the turn
			// to the computer.
			Assert.Equal(top - GameUtils.GetItemNum(), GameData.gameMax);

			game.WaitUntil(() => GameData.currentTurnType == TurnType.WaitingUser);
			// With one potion, fewer than the price, the click opens the potions shop and leaves
			// the potion and the turn unchanged.
			LocalDataManager.Save_POTION(1);
			game.Click("SelectButton_4", "OnPointerDown");
			game.Wait(0.2f);
			Assert.NotNull(TestGame.Popup<PotionsPopup_Edited>());
			Assert.Equal(1, LocalDataManager.Load_POTION());
			Assert.Equal(TurnType.WaitingUser, GameData.currentTurnType);
		}
	}

	[Fact]
	public void APickWhileTheComputerPlaysIsRefused()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.Click("SelectButton_3", "OnPointerDown");
			game.WaitUntil(() => GameData.currentTurnType == TurnType.WaitingComputer);
			int top = GameData.gameMax, user = GameData.tempCoinUser;
			// A pick made while the computer plays changes neither the turn, gameMax nor the
			// user's tally.
			game.Click("SelectButton_1", "OnPointerDown");
			game.Wait(0.2f);
			Assert.Equal(TurnType.WaitingComputer, GameData.currentTurnType);
			Assert.Equal(top, GameData.gameMax);
			Assert.Equal(user, GameData.tempCoinUser);
		}
	}

	[Fact]
	public void EscapeOffersRetryAndQuitBothCountedAsLosses()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.Key(KeyCode.Escape);
			Assert.NotNull(TestGame.Popup<PopupQuitGamePlay>());
			Assert.Equal("40", TestGame.Text("PopupQuitGamePlay(Clone)/RetryButton/Text"));
			game.Click("PopupQuitGamePlay(Clone)", "OnClickRetry");
			game.Wait(15);
			Assert.Null(TestGame.Popup<PopupQuitGamePlay>());
			Assert.Equal(TurnType.WaitingUser, GameData.currentTurnType);
			// The retry button shows level 2's fee of 40. A retry pays it again on top of the
			// first deal, giving 1000 - 80, and the abandoned match counts as one loss.
			Assert.Equal(1000 - 40 - 40, LocalDataManager.Load_COIN());
			Assert.Equal(1, LocalDataManager.Load_CONSECUTIVE_LOST_COUNT());

			// With 30 coins, below the 40 fee, retry opens the coins shop instead. It charges
			// nothing and records no loss.
			LocalDataManager.Save_COIN(30);
			game.Key(KeyCode.Escape);
			game.Click("PopupQuitGamePlay(Clone)", "OnClickRetry");
			Assert.NotNull(TestGame.Popup<CoinsPopup_Edited>());
			Assert.Equal(30, LocalDataManager.Load_COIN());
			Assert.Equal(1, LocalDataManager.Load_CONSECUTIVE_LOST_COUNT());

			// Quit goes back to the world map and counts a second loss.
			game.Click("PopupQuitGamePlay(Clone)", "OnClickQuit");
			Assert.Equal("WorldMap", TestGame.Scene);
			Assert.Equal(2, LocalDataManager.Load_CONSECUTIVE_LOST_COUNT());
		}
	}

	[Fact]
	public void TheRecordButtonStartsPausesAndResumes()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			// recordTextRoot is the on-screen indicator. Each toggle in turn starts, pauses and
			// resumes Everyplay, and the indicator shows only while recording runs.
			GameObject indicator = Core.GamePlay().uiManager.recordTextRoot;
			Assert.False(Everyplay.IsRecording());
			game.Click("RecordButton", "ToggleRecordButton");
			Assert.True(Everyplay.IsRecording() && !Everyplay.IsPaused() && indicator.activeSelf && RecordManager.hasReplay);
			game.Click("RecordButton", "ToggleRecordButton");
			Assert.True(Everyplay.IsPaused() && !indicator.activeSelf);
			game.Click("RecordButton", "ToggleRecordButton");
			Assert.True(Everyplay.IsRecording() && !Everyplay.IsPaused() && indicator.activeSelf);
		}
	}

	[Fact]
	public void TheFirstLevelTutorialFollowsTheFirstTurns()
	{
		using (var game = new TestGame()) {
			game.Match(1);
			TutorialManager tutorials = Core.GamePlay().tutorialManager;
			// Set 1 shows at the start and goes with the first pick. Set 2 appears on the user's
			// next turn and goes with a press on Sensor.
			Assert.True(tutorials.tutorialSet_1.activeSelf);
			game.Click("SelectButton_3", "OnPointerDown");
			game.Wait(0.2f);
			Assert.False(tutorials.tutorialSet_1.activeSelf);
			Assert.False(tutorials.tutorialSet_2.activeSelf);
			game.WaitUntil(() => GameData.currentTurnType == TurnType.WaitingUser);
			Assert.True(tutorials.tutorialSet_2.activeSelf);
			game.Click("Sensor", "OnPointerDown");
			Assert.False(tutorials.tutorialSet_2.activeSelf);
		}
	}

	/// <summary>Each play of the level loads a new match; the set shows while its saved counter allows.</summary>
	[Theory]
	[InlineData(3, 1, "SelectButton_5/PriceText")]
	[InlineData(4, 3, null)]
	[InlineData(5, 1, "SelectButton_4/PriceText")]
	public void ItemTutorialsShowAsOftenAsTheirCounterAllows(int level, int times, string freeItemPrice)
	{
		using (var game = new TestGame()) {
			for (int play = 1; play <= times + 1; play++) {
				game.Match(level);
				TutorialManager tutorials = Core.GamePlay().tutorialManager;
				// Levels 3, 4 and 5 map to tutorialSet_3, tutorialSet_5 and tutorialSet_4.
				GameObject set = level == 3 ? tutorials.tutorialSet_3 : level == 4 ? tutorials.tutorialSet_5 : tutorials.tutorialSet_4;
				// The set shows on the first plays, as many as times, and not on the play after.
				// While it shows, the item it teaches costs 0 instead of 2.
				Assert.Equal(play <= times, set.activeSelf);
				if (freeItemPrice != null) {
					Assert.Equal(play <= times ? "0" : "2", TestGame.Text(freeItemPrice));
				}
			}
		}
	}

	[Fact]
	public void KeyWForcesAWinCheckAt300To180()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.Key(KeyCode.W);
			game.Wait(6);
			Assert.NotNull(TestGame.Popup<PopupSlot>());
			Assert.Equal(300, GameData.tempCoinWin);
			Assert.Equal("180", TestGame.Text("tempComputerCoinText"));
		}
	}

	[Fact]
	public void OnClickEndClearsTheBoard()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			Coin[] items = GameData.coinSet.Where(c => c != null).ToArray();
			Tile[] tiles = GameData.tileSet.Where(t => t != null).ToArray();
			// OnClickEnd nulls every slot of coinSet and tileSet and deactivates what they held,
			// so the references are taken before the click.
			game.Click("GamePlay", "OnClickEnd");
			Assert.Equal(0, ItemsOnBoard());
			Assert.All(GameData.tileSet, t => Assert.Null(t));
			Assert.All(items, c => Assert.False(c.gameObject.activeSelf));
			Assert.All(tiles, t => Assert.False(t.gameObject.activeSelf));
		}
	}

	// ### Rules

	/// <summary>The booster costs 2 while more than 3/4 of the board is left (taken in the job test),
	/// 3 while more than half is left, else 4.</summary>
	[Theory]
	[InlineData(48, 3)]
	[InlineData(33, 3)]
	[InlineData(32, 4)]
	public void TheBoosterPriceRisesAsTheBoardEmpties(int itemsLeft, int price)
	{
		GameData.game3per4Count = 48;
		GameData.gameHalfCount = 32;
		// Both thresholds are strict. 48 items is not more than game3per4Count, so the price is 3,
		// not 2. 32 is not more than gameHalfCount, so it is 4.
		GameData.gameMax = itemsLeft;
		Assert.Equal(price, GameUtils.CalculateCurrentBoostPrice());
	}

	/// <summary>The reshuffle opens at level 3, the booster at level 5: earlier clicks do nothing.</summary>
	[Theory]
	[InlineData(2, "SelectButton_5")]
	[InlineData(4, "SelectButton_4")]
	public void ItemsAreLockedBelowTheirLevel(int level, string button)
	{
		using (var game = new TestGame()) {
			game.Match(level);
			// Counts and gameMax are captured first. The asserts then show that the locked click
			// left the board, the turn and the 7 potions untouched, and opened no shop.
			string counts = string.Join(",", GameData.getCount);
			int top = GameData.gameMax;
			game.Click(button, "OnPointerDown");
			game.Wait(5);
			Assert.Equal(TurnType.WaitingUser, GameData.currentTurnType);
			Assert.Equal(top, GameData.gameMax);
			Assert.Equal(counts, string.Join(",", GameData.getCount));
			Assert.Equal(7, LocalDataManager.Load_POTION());
			Assert.Null(TestGame.Popup<PotionsPopup_Edited>());
		}
	}
}
