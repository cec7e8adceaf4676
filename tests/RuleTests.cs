using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on: GameUtils' arithmetic and draws, the level table's save and load,
/// and the tween timing the game credits its rewards on.
/// </summary>
public class RuleTests
{
	/// <summary>The fill weights of the level, in the order MapSetter passes them to GetPercent.</summary>
	static int[] FillWeights(int level)
	{
		GameData.currentPlayLevel = level;
		GameData.SetMap();
		return new[] { GameData.ratio_coin, GameData.ratio_blue_candy, GameData.ratio_pink_candy, GameData.ratio_purple_candy,
			GameData.ratio_yellow_candy, GameData.ratio_green_candy, GameData.ratio_blue_dia, GameData.ratio_pink_dia,
			GameData.ratio_purple_dia, GameData.ratio_yellow_dia, GameData.ratio_green_dia };
	}

	[Fact]
	public void FillDrawFollowsEachLevelsWeightsWhateverTheirSum()
	{
		using (var game = new TestGame()) {
			game.Load("Title");
			const int draws = 10000;
			for (int level = 1; level <= 80; level++) {
				int[] weights = FillWeights(level);
				int sum = weights.Sum();
				var seen = new int[12];
				for (int n = 0; n < draws; n++) {
					int pick = GameUtils.GetPercent(weights);
					Assert.InRange(pick, 1, 11);
					Assert.True(weights[pick - 1] > 0, "level " + level + " drew empty kind " + pick);
					seen[pick]++;
				}
				for (int k = 1; k <= 11; k++) {
					Assert.True(Math.Abs(seen[k] / (double)draws - weights[k - 1] / (double)sum) < 0.02,
						"level " + level + " (sum " + sum + ") kind " + k + ": " + seen[k] + " of " + draws);
				}
			}
		}
	}

	[Fact]
	public void StageBallAndLevelArithmeticHoldsAtBothEndsAndAfterTheLastWin()
	{
		using (var game = new TestGame()) {
			game.Load("Title");
			for (int level = 1; level <= 80; level++) {
				int stage = GameUtils.GetCurrentStageByLevel(level);
				int ball = GameUtils.GetLevelBallArrIndexByLevelIndex(level);
				Assert.InRange(stage, 1, BuildSet.maxStage);
				Assert.InRange(ball, 0, 9);
				Assert.Equal(level, GameUtils.GetLevelIndexByLevelBallArrIndex(ball, stage));
			}
			// (level, stage, ball): the first and last ball of the first two worlds and of the last.
			foreach (int[] c in new[] { new[] { 1, 1, 0 }, new[] { 10, 1, 9 }, new[] { 11, 2, 0 }, new[] { 80, 8, 9 }, new[] { 81, 8, 9 } }) {
				Assert.Equal(c[1], GameUtils.GetCurrentStageByLevel(c[0]));
				Assert.Equal(c[2], GameUtils.GetLevelBallArrIndexByLevelIndex(c[0]));
			}

			// After the last win the saved GID is 81: it still names world 8 and level 80's fee.
			LocalDataManager.Save_GID(81);
			Assert.Equal(8, GameUtils.GetCurrentStageByGid());
			Assert.Equal("500", GameUtils.GetHeadmostLevelGameFee());
			LocalDataManager.Save_GID(1);
			Assert.Equal(1, GameUtils.GetCurrentStageByGid());
			Assert.Equal("20", GameUtils.GetHeadmostLevelGameFee());
		}
	}

	[Fact]
	public void FreeBoxWaitStaysWithinItsWaitingTimeAndZeroShowsTheFreeText()
	{
		int wait = GameDefine.freeCoinSmallWaitingTime;
		int now = GameUtils.GetNowTime();
		Assert.Equal(0, GameUtils.CalculateFreeBonusTime(now - 10 * wait, wait));
		Assert.Equal(0, GameUtils.CalculateFreeBonusTime(-1, wait));	// last refill missing
		Assert.InRange(GameUtils.CalculateFreeBonusTime(now - 800, wait), wait - 801, wait - 800);

		// The shops compare the label with the free text to colour the button.
		Assert.Same("Free", GameUtils.MakeTextFromInt(0, "Free"));
		Assert.Equal("00:00:01", GameUtils.MakeTextFromInt(1, "Free"));
		Assert.Equal("03:00:00", GameUtils.MakeTextFromInt(10800, "Free"));
		Assert.Equal("15:59:59", GameUtils.MakeTextFromInt(57599, "Free"));
	}

	[Fact]
	public void ComputerReshufflesAtMostOncePerTurnAndOnlyWithItsPotions()
	{
		try {
			GameUtils.InitComputerItemCount();
			GameFlowManager.isSelectedRandomly = true;
			GameFlowManager.needComputerBooster = false;
			GameFlowManager.needComputerShuffle = true;
			GameFlowManager.isComputerShffleUsed = false;
			int potions = GameData.enemyPotionCount;
			Assert.Equal(GameDefine.enemyPotionLength, potions);

			Assert.Equal(5, GameUtils.DecideComputerCheatForSelectedRandomly());
			Assert.True(GameFlowManager.isComputerShffleUsed);
			Assert.Equal(potions - 2, GameData.enemyPotionCount);
			// Algorithm runs again after the shuffle and asks again: refused, nothing spent.
			Assert.Equal(0, GameUtils.DecideComputerCheatForSelectedRandomly());
			Assert.Equal(potions - 2, GameData.enemyPotionCount);

			// Each user move clears the flag; the potions run out after three shuffles.
			var answers = new List<int>();
			for (int turn = 0; turn < 3; turn++) {
				GameFlowManager.isComputerShffleUsed = false;
				answers.Add(GameUtils.DecideComputerCheatForSelectedRandomly());
			}
			Assert.Equal(new[] { 5, 5, 0 }, answers);
			Assert.Equal(0, GameData.enemyPotionCount);
			Assert.Equal(3, GameData.computerShuffleCount);

			// A move found by the table (not picked at random) never shuffles.
			GameUtils.InitComputerItemCount();
			GameFlowManager.isComputerShffleUsed = false;
			GameFlowManager.isSelectedRandomly = false;
			Assert.Equal(0, GameUtils.DecideComputerCheatForSelectedRandomly());
			Assert.Equal(GameDefine.enemyPotionLength, GameData.enemyPotionCount);
			Assert.Equal(0, GameData.computerShuffleCount);
		} finally {
			GameFlowManager.isSelectedRandomly = GameFlowManager.needComputerShuffle = GameFlowManager.isComputerShffleUsed = false;
		}
	}

	[Fact]
	public void ValuableQueuesHoldOnlyItemsStillOnTheBoardNearestFirst()
	{
		using (var game = new TestGame()) {
			// Level 11 lists bombs at 6,9,12 / 15,18,21, shields at 10,19,24 and diamonds at 4,28.
			game.Match(11);
			Assert.Equal(36, GameData.gameMax);
			Assert.Equal(new[] { 21, 18, 15, 12, 9, 6 }, GameUtils.GetValuableQueue_Bomb());
			Assert.Equal(new[] { 24, 21, 19, 18, 15, 12, 10, 9, 6 }, GameUtils.GetValuableQueue_Bomb_Shield());

			int[] diaBomb = GameUtils.GetValuableQueue_Dia_Bomb().ToArray();
			int[] all = GameUtils.GetValuableQueue_Dia_Bomb_Shield().ToArray();
			int[] board = Enumerable.Range(1, 36).Where(k => GameData.coinSet[k].type == CoinType.DIAMOND || GameData.coinSet[k].type == CoinType.BOMB).Reverse().ToArray();
			Assert.Equal(board, diaBomb);
			Assert.Contains(28, diaBomb);
			Assert.Contains(4, diaBomb);
			Assert.Equal(board.Concat(new[] { 10, 19, 24 }).OrderByDescending(k => k), all);

			// The computer only aims at what is left below the top of the board.
			GameData.gameMax = 20;
			Assert.Equal(new[] { 18, 15, 12, 9, 6 }, GameUtils.GetValuableQueue_Bomb());
			Assert.Equal(new[] { 19, 18, 15, 12, 10, 9, 6 }, GameUtils.GetValuableQueue_Bomb_Shield());
			Assert.Equal(board.Where(k => k <= 20), GameUtils.GetValuableQueue_Dia_Bomb());
			GameData.gameMax = 5;
			Assert.Empty(GameUtils.GetValuableQueue_Bomb());
			Assert.Empty(GameUtils.GetValuableQueue_Bomb_Shield());
			Assert.Equal(board.Where(k => k <= 5), GameUtils.GetValuableQueue_Dia_Bomb_Shield());
		}
	}

	[Fact]
	public void CountsSortWithoutMovingTheButtonsAndTheBoosterTakesMoreThanAny()
	{
		using (var game = new TestGame()) {
			game.Load("Title");
			for (int level = 1; level <= 80; level++) {
				GameData.currentPlayLevel = level;
				GameData.SetMap();
				int max = GameData.max_selectable_num;
				int[] buttons = (int[])GameData.getCount.Clone();
				Assert.All(buttons, n => Assert.InRange(n, 1, max));

				int[] sorted = { GameUtils.GetCountUserAt(0), GameUtils.GetCountUserAt(1), GameUtils.GetCountUserAt(2) };
				Assert.Equal(buttons.OrderBy(n => n), sorted);
				Assert.Equal(buttons, GameData.getCount);	// the buttons keep their counts
				Assert.Equal(sorted[2], GameUtils.GetLargestGetCountUser());
				Assert.True(GameUtils.GetItemNum() > max, "booster " + GameUtils.GetItemNum() + " <= " + max);

				var rolls = Enumerable.Range(0, 200).Select(n => GameUtils.GetRandomNumForSelectButtons()).ToList();
				Assert.Equal(1, rolls.Min());
				Assert.Equal(max, rolls.Max());
			}
		}
	}

	/// <summary>Where a pipe sprite opens at rotation 0, as MapSetter's rotations assume.</summary>
	static readonly Dictionary<string, Vector2[]> pipeEnds = new Dictionary<string, Vector2[]> {
		{ "pipeStraight", new[] { new Vector2(1, 0), new Vector2(-1, 0) } },
		{ "pipeBent", new[] { new Vector2(-1, 0), new Vector2(0, 1) } },
		{ "pipeHalf", new[] { new Vector2(1, 0) } },
	};

	static string Dirs(IEnumerable<Vector2> v)
	{
		return string.Join(" ", v.Select(d => Mathf.RoundToInt(d.x) + "," + Mathf.RoundToInt(d.y)).OrderBy(s => s));
	}

	[Theory]
	// Between them every pipe kind at every rotation: half pipes opening right (4), down (8),
	// up and left, straight both ways and all bends (70, the maze).
	[InlineData(4)]
	[InlineData(8)]
	[InlineData(70)]
	public void EveryTilesPipeOpensTowardItsNeighboursAndItsCoinSitsOnIt(int level)
	{
		using (var game = new TestGame()) {
			game.Match(level);
			int tiles = GameData.row * GameData.column;
			Vector3 Pos(int k) { return GameData.tileSet[k].transform.localPosition; }
			float minX = 0, maxX = 0, minY = 0, maxY = 0;
			for (int k = 1; k <= tiles; k++) {
				Grid grid = GameData.map_grid_arr[k];
				Vector2 byGrid = GameUtils.GetPosByGrid(grid.i, grid.j);
				Assert.Equal(byGrid, (Vector2)Pos(k));
				Assert.Equal(byGrid, (Vector2)GameData.coinSet[k].transform.localPosition);
				minX = Math.Min(minX, byGrid.x); maxX = Math.Max(maxX, byGrid.x);
				minY = Math.Min(minY, byGrid.y); maxY = Math.Max(maxY, byGrid.y);

				var toNeighbours = new List<Vector2>();
				foreach (int n in new[] { k - 1, k + 1 }) {
					if (n < 1 || n > tiles) continue;
					Vector2 step = Pos(n) - Pos(k);
					Assert.Equal(100f, step.magnitude, 3);
					toNeighbours.Add(step / 100f);
				}

				Transform arrow = GameData.tileSet[k].transform.FindChild("Arrow");
				string sprite = arrow.GetComponent<Image>().sprite.name;
				Assert.True(pipeEnds.ContainsKey(sprite), "tile " + k + " shows " + sprite);
				float a = arrow.rotation.eulerAngles.z * (float)Math.PI / 180f;
				var ends = pipeEnds[sprite].Select(d => new Vector2(d.x * (float)Math.Cos(a) - d.y * (float)Math.Sin(a), d.x * (float)Math.Sin(a) + d.y * (float)Math.Cos(a)));
				Assert.True(Dirs(toNeighbours) == Dirs(ends), "level " + level + " tile " + k + ": " + sprite + " at " + arrow.rotation.eulerAngles.z + " opens " + Dirs(ends) + ", neighbours " + Dirs(toNeighbours));
			}
			// The board is centred on its grid.
			Assert.Equal(0f, minX + maxX, 3);
			Assert.Equal(0f, minY + maxY, 3);
		}
	}

	[Fact]
	public void LevelTableSurvivesSaveLoadAndTheNextLaunch()
	{
		using (var game = new TestGame()) {
			// Before the inits: the checked loaders answer -1, the unchecked ones throw.
			Assert.Equal(-1, LocalDataManager.Load_COIN());
			Assert.Equal(-1, LocalDataManager.Load_GID());
			Assert.Equal(-1, LocalDataManager.Load_POTION());
			Assert.Equal(-1, LocalDataManager.Load_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL());
			Assert.ThrowsAny<Exception>(() => LocalDataManager.Load_VERSION());
			Assert.ThrowsAny<Exception>(() => LocalDataManager.Load_MAP());
			Assert.ThrowsAny<Exception>(() => LocalDataManager.Load_SKILLS());
			Assert.ThrowsAny<Exception>(() => LocalDataManager.Load_FREE_COIN_TIME_SMALL());
			Assert.ThrowsAny<Exception>(() => LocalDataManager.Load_CONSECUTIVE_LOST_COUNT());

			LocalDataManager.Init_VERSION();
			LocalDataManager.Init_MAP();
			MAP map = LocalDataManager.Load_MAP();
			Assert.Equal(80, map.MAP_Dic.Count);
			for (int level = 1; level <= 80; level++) {
				MAP_ITEM item = map.MAP_Dic[level.ToString()];
				Assert.Equal(level.ToString(), item.gid);
				// Fees as Init_MAP's comment gives them: 20..100, 110..150, then 155 + 5 a level.
				int fee = level <= 5 ? 20 * level : level <= 10 ? 100 + 10 * (level - 5) : 155 + 5 * (level - 11);
				Assert.Equal(fee.ToString(), item.game_fee);
				GameData.currentPlayLevel = level;
				GameData.SetMap();	// every list and ratio still parses
				Assert.Equal(fee, GameData.gameFee);
			}
			// A list or ratio left out is null or empty; the game reads both as none.
			MAP_ITEM first = map.MAP_Dic["1"], last = map.MAP_Dic["80"];
			Assert.Equal(new[] { "16,9,4", "", "100", "4", "4", "u" },
				new[] { first.blue_dia_list, first.shield_list, first.ratio_coin, first.row, first.column, first.type }.Select(v => v ?? ""));
			Assert.Equal(new[] { "37", "49", "", "26,36,50", "1,3,7", "10", "16", "82", "8", "diagonal8x8" },
				new[] { last.blue_chup_list, last.pink_chup_list, last.purple_chup_list, last.shield_list, last.random_list,
					last.pink_bomb_list, last.purple_bomb_list, last.ratio_coin, last.row, last.type }.Select(v => v ?? ""));
			Assert.Equal("63,61,59,57,55,53,51,49,47,45,43,41,39,37,35,33,31,29,27,25", map.MAP_Dic["75"].blue_dia_list);

			// A table saved in one launch is what the next launch reads; a raised version replaces it.
			last.game_fee = "777";
			LocalDataManager.Save_MAP(map);
			Engine.Reset();
			game.Load("Title");
			Assert.Equal("777", GameUtils.GetGameFee(80));
			Assert.Equal(80, LocalDataManager.Load_MAP().MAP_Dic.Count);
			Assert.Equal(BuildSet.map_ver, LocalDataManager.Load_VERSION().map);

			VERSION old = LocalDataManager.Load_VERSION();
			old.map = BuildSet.map_ver - 1;
			LocalDataManager.Save_VERSION(old);
			Engine.Reset();
			game.Load("Title");
			Assert.Equal("500", GameUtils.GetGameFee(80));
		}
	}

	[Fact]
	public void TweensEndingTogetherCompleteInStartOrderAndAnUnplayedSequenceOnTime()
	{
		using (var game = new TestGame()) {
			var log = new List<string>();
			TweenCallback Note(string name) { return () => log.Add(name + "@" + Math.Round(Time.time, 3)); }
			Transform a = new GameObject("A").transform, s = new GameObject("S").transform, b = new GameObject("B").transform;

			a.DOScale(2f, 0.5f).OnComplete(Note("A"));
			// Built like MapSetter.StartMove's coin flight: never played.
			Sequence seq = DOTween.Sequence();
			seq.Append(s.DOLocalMove(new Vector3(100, 50, 0), 0.3f).OnComplete(Note("move")));
			seq.Insert(0f, s.DOShakeRotation(0.3f, 90, 10, 90));
			seq.Append(s.DOScale(3f, 0.2f).OnComplete(Note("scale")));
			seq.OnComplete(Note("seq"));
			game.Wait(0.2f);
			b.DOLocalMoveY(5f, 0.3f).OnComplete(Note("B"));
			game.Wait(0.08f);
			Assert.Empty(log);
			game.Wait(1f);

			Assert.Equal(new[] { "move@0.3", "A@0.5", "scale@0.5", "seq@0.5", "B@0.5" }, log);
			Assert.Equal(new Vector3(100, 50, 0), s.localPosition);
			Assert.Equal(new Vector3(3, 3, 3), s.localScale);
			Assert.Equal(5f, b.localPosition.y);
		}
	}
}
