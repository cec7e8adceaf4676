using UnityEngine;
using Xunit;

/// <summary>The end of a match: the winner check, the slot machine, the win and lose popups.</summary>
public class MatchEndTests
{
	// With the harness's seed, always taking count 3 wins level 2 (63 to 53) and count 1 loses it
	// (37 to 82).
	const string Winning = "SelectButton_3", Losing = "SelectButton_1";

	[Theory]
	[InlineData(Winning, true)]
	[InlineData(Losing, false)]
	public void TheWinnerCheckSendsAWinToTheSlotAndALossToTheLosePopup(string button, bool won)
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.PlayOut(button);
			game.Wait(5);
			Assert.Equal(won, TestGame.Popup<PopupSlot>() != null);
			Assert.Equal(!won, TestGame.Popup<PopupLose>() != null);
			Assert.Equal(won ? 0 : 1, LocalDataManager.Load_CONSECUTIVE_LOST_COUNT());
		}
	}

	/// <summary>Level 2, 960 coins after the fee, a win of 63: a paid spin whose reels stop on a line of
	/// three 10s (Big Win x10: round 9, nine wins more), charged and paid once also when the slot
	/// was opened again on the slot the pool hands back, or a cancel (no big win).</summary>
	[Theory]
	[InlineData(true, 1, 5, 63 * 10)]
	[InlineData(true, 2, 5, 63 * 10)]
	[InlineData(false, 1, 7, 63)]
	public void TheSlotMultipliesTheWinOrIsCancelled(bool spin, int openings, int potions, int won)
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.PlayOut(Winning);
			game.Wait(5);
			for (int i = 1; i < openings; i++) {
				TestGame.Popup<PopupSlot>().OpenCustom();
			}
			if (spin) {
				UnityEngine.Random.InitState(8); // a draw with a line of 10s
				game.Click("PopupSlot(Clone)", "Spin");
				Assert.Equal(potions, LocalDataManager.Load_POTION());
				game.Wait(4);
				Assert.Equal(9, GameData.bigWinRound);
				Assert.Equal("Big Win!\nX 10", TestGame.Text("PopupSlot(Clone)/bigWinText"));
			} else {
				game.Click("PopupSlot(Clone)", "CancelGame");
				Assert.Equal(0, GameData.bigWinRound);
			}
			game.WaitUntil(() => TestGame.Popup<PopupWin>() != null);
			Assert.Equal(won, GameData.tempCoinWin);
			Assert.Equal(960 + won, LocalDataManager.Load_COIN());
			Assert.Equal(potions, LocalDataManager.Load_POTION());
		}
	}

	[Fact]
	public void AWinOnTheHeadmostLevelMovesOnToTheNextLevel()
	{
		using (var game = new TestGame()) {
			game.Match(1);
			game.PlayOut(Winning);
			game.Wait(5);
			game.Click("PopupSlot(Clone)", "CancelGame");
			game.WaitUntil(() => TestGame.Popup<PopupWin>() != null);
			Assert.Equal(980 + GameData.tempCoinWin, LocalDataManager.Load_COIN());
			Assert.Equal(2, LocalDataManager.Load_GID());
			Assert.Equal(0, LocalDataManager.Load_CONSECUTIVE_LOST_COUNT());
			// The Next button calls OnClickNext, then its SceneTransition.
			game.Click("PopupWin(Clone)", "OnClickNext");
			game.Click("PopupWin(Clone)", "PerformTransition");
			Assert.Equal("WorldMap", TestGame.Scene);
			Assert.NotNull(TestGame.Popup<PopupPlayLevel>());
			Assert.Equal(2, GameData.currentPlayLevel);
			Assert.Equal("Level 2", TestGame.Text("PopupPlayLevel(Clone)/TargetLevelText"));
		}
	}

	[Fact]
	public void TheLosePopupRepeatsForTheFeeAgainOrGoesBack()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.PlayOut(Losing);
			game.Wait(5);
			Assert.Equal("40", TestGame.Text("PopupLose(Clone)/RetryButton/Text"));
			game.Click("PopupLose(Clone)", "OnClickRepeat");
			game.Wait(15);
			Assert.Null(TestGame.Popup<PopupLose>());
			Assert.Equal(TurnType.WaitingUser, GameData.currentTurnType);
			Assert.Equal(1000 - 40 - 40, LocalDataManager.Load_COIN());

			game.PlayOut("SelectButton_2"); // loses the second board too
			game.Wait(5);
			// The Close button calls OnClickClose, then its SceneTransition.
			game.Click("PopupLose(Clone)", "OnClickClose");
			game.Click("PopupLose(Clone)", "PerformTransition");
			Assert.Equal("WorldMap", TestGame.Scene);
			Assert.Equal(WorldMapState.FREE_FOCUS, GameData.worldMapState);
			Assert.Null(TestGame.Popup<PopupPlayLevel>());
		}
	}

	// ### Rules

	[Fact]
	public void ATieCountsAsALoss()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			GameData.tempCoinUser = GameData.tempCoinComputer = 40;
			GameFlowManager flow = Core.GamePlay().gameFlowManager;
			flow.StartCoroutine(flow.CheckWinner());
			game.Wait(5);
			Assert.NotNull(TestGame.Popup<PopupLose>());
			Assert.Null(TestGame.Popup<PopupSlot>());
		}
	}

	/// <summary>Each payout multiplies the win by itself: the big-win round adds payout − 1 wins
	/// (10 is taken in the job test).</summary>
	[Theory]
	[InlineData(2, 1)]
	[InlineData(3, 2)]
	[InlineData(5, 4)]
	[InlineData(7, 6)]
	[InlineData(4, 0)]
	public void ASlotPayoutSetsTheBigWinRound(int payout, int round)
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.Key(KeyCode.W);
			game.Wait(6);
			TestGame.Popup<PopupSlot>().OnProcessHit(new CSFramework.HitInfo { payout = payout });
			Assert.Equal(round, GameData.bigWinRound);
		}
	}

	[Fact]
	public void ABigWinRoundOverAZeroWinStillEndsTheMatch()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.Key(KeyCode.W);
			game.Wait(6);
			GameData.tempCoinWin = 0;
			GameData.bigWinRound = 2;
			game.Click("PopupSlot(Clone)", "CancelGame");
			game.WaitUntil(() => TestGame.Popup<PopupWin>() != null);
		}
	}

	[Fact]
	public void AWinOnAnOlderLevelKeepsTheProgress()
	{
		using (var game = new TestGame()) {
			game.Match(1);
			LocalDataManager.Save_GID(3);
			game.Key(KeyCode.W);
			game.Wait(6);
			game.Click("PopupSlot(Clone)", "CancelGame");
			game.WaitUntil(() => TestGame.Popup<PopupWin>() != null);
			Assert.Equal(3, LocalDataManager.Load_GID());
			game.Click("PopupWin(Clone)", "OnClickNext");
			game.Click("PopupWin(Clone)", "PerformTransition");
			Assert.Equal(WorldMapState.FREE_FOCUS, GameData.worldMapState);
			Assert.Null(TestGame.Popup<PopupPlayLevel>());
		}
	}
}
