using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shared helpers: level and stage arithmetic, skill specs, the computer's item use, board layout,
/// effect positions, free-box timers and analytics logging. Positions are for a 1080x1920 screen.
/// </summary>
public static class GameUtils
{
	const int levelsPerStage = 10;
	const int maxLevel = BuildSet.maxStage * levelsPerStage;	// 80
	const int skillUpgradePricePerLevel = 100;
	const int shufflePrice = 2;	// same as the user's reshuffle

	const float screenWidth = 1080f;
	const float screenHeight = 1920f;
	const float cellSize = 100f;	// a 10x10 board is 1000 wide

	static readonly string[] skillTitles = {
		"Blue Diamond", "Pink Diamond", "Purple Diamond", "Yellow Diamond", "Green Diamond",
		"Blue Bomb", "Pink Bomb", "Purple Bomb", "Gift Box", "Coin"
	};


	//-------------------------------------------------------------
	// Stage, level and fee
	//-------------------------------------------------------------

	/// <summary>
	/// The saved GID is 81 once the last level is won, so every conversion clamps to level 80.
	/// </summary>
	static int ClampLevel(int level)
	{
		return Mathf.Min(level, maxLevel);
	}

	public static int GetCurrentStageByGid()
	{
		return GetCurrentStageByLevel(LocalDataManager.Load_GID());
	}

	/// <summary>
	/// Levels 1-10 are stage 1, 11-20 stage 2, and so on up to stage 8.
	/// </summary>
	public static int GetCurrentStageByLevel(int level)
	{
		return (ClampLevel(level) - 1) / levelsPerStage + 1;
	}

	/// <summary>
	/// 0 is the bottom ball of a stage, 9 the top one.
	/// </summary>
	public static int GetLevelBallArrIndexByLevelIndex(int level)
	{
		return (ClampLevel(level) - 1) % levelsPerStage;
	}

	public static int GetLevelIndexByLevelBallArrIndex(int arrIndex, int stage)
	{
		return (stage - 1) * levelsPerStage + arrIndex + 1;
	}

	public static bool isHeadmostLevelPlayed()
	{
		return GameData.currentPlayLevel == LocalDataManager.Load_GID();
	}

	/// <summary>
	/// The same map entry GameData.SetMap parses into gameFee, as a plain integer string.
	/// </summary>
	public static string GetGameFee(int level)
	{
		return LocalDataManager.Load_MAP().MAP_Dic[ClampLevel(level).ToString()].game_fee;
	}

	public static string GetHeadmostLevelGameFee()
	{
		return GetGameFee(LocalDataManager.Load_GID());
	}


	//-------------------------------------------------------------
	// Skills and characters
	// Keys "0".."4" diamonds (step 1..5), "5".."7" bombs (step 1..3), "8" gift box, "9" coin.
	//-------------------------------------------------------------

	/// <summary>
	/// 1 plus every level gained, so a fresh player is Lv.1.
	/// </summary>
	public static int GetTotalLevel(Dictionary<string, int> skills)
	{
		int total = 1;
		foreach (int level in skills.Values) {
			total += level - 1;
		}
		return total;
	}

	/// <summary>
	/// Coins to go from level to level + 1.
	/// </summary>
	public static int GetSkillUpgradePrice(int skillIndex, int level)
	{
		return skillUpgradePricePerLevel * level;
	}

	/// <summary>
	/// Coins paid by one COIN tile.
	/// </summary>
	public static int GetCoinSpec(int level)
	{
		return level;
	}

	/// <summary>
	/// Coins released by a diamond: 10 per step at level 1, plus step per level.
	/// </summary>
	public static int GetDiamondSpec(int step, int level)
	{
		return step * (9 + level);
	}

	/// <summary>
	/// Share of the victim's coins a bomb steals: 0.14 + 0.03 per step at level 1, plus 0.01 per
	/// level, at most all of them.
	/// </summary>
	public static float GetBombSpec(int step, int level)
	{
		return Mathf.Min(0.14f + 0.03f * step + 0.01f * (level - 1), 1f);
	}

	/// <summary>
	/// The numbers come from the spec functions above; the gift box range is the one
	/// EffectManager.CreateDiamondEffect_Coroutine uses (fee × (0.1 + 0.03L) to fee × (0.5 + 0.03L)).
	/// </summary>
	public static string GetSkillDesc(int skillIndex, int level)
	{
		if (skillIndex <= 4) {
			return "Gives " + GetDiamondSpec(skillIndex + 1, level) + " coins";
		} else if (skillIndex <= 7) {
			return "Steals " + Mathf.RoundToInt(GetBombSpec(skillIndex - 4, level) * 100f) + "% of the rival's coins";
		} else if (skillIndex == 8) {
			return "Gives " + (10 + 3 * level) + "-" + (50 + 3 * level) + "% of the fee in coins";
		}
		return "Each coin is worth " + GetCoinSpec(level);
	}

	/// <summary>
	/// Appended right after GetSkillDesc, so it starts on its own line.
	/// </summary>
	public static string GetSkillupgradeGapText(int skillIndex)
	{
		if (skillIndex <= 4) {
			return "\n(+" + (skillIndex + 1) + " per level)";
		} else if (skillIndex <= 7) {
			return "\n(+1% per level)";
		} else if (skillIndex == 8) {
			return "\n(+3% per level)";
		}
		return "\n(+1 coin per level)";
	}

	public static string GetSkillTitleText(int skillIndex)
	{
		return skillTitles[skillIndex];
	}

	/// <summary>
	/// The enemy's face follows the world of the level being played.
	/// </summary>
	public static Sprite GetCharacterSprite(bool isUser, CharaterState state, SceneType scene)
	{
		SpritePoolBase pool;
		if (scene == SceneType.GAME_PLAY) {
			pool = Core.GamePlay().spritePool;
		} else {
			pool = Core.WorldMap().spritePool_WorldMap;
		}

		if (isUser) {
			return pool.GetHeroSprite(state);
		}
		return pool.GetEnemySprite(GetCurrentStageByLevel(GameData.currentPlayLevel), state);
	}

	public static Sprite GetCharacterSpriteForUpgrade(bool isUser, SceneType scene)
	{
		return GetCharacterSprite(isUser, CharaterState.NORMAL, scene);
	}


	//-------------------------------------------------------------
	// Select counts, booster, shuffle and the computer's items
	//-------------------------------------------------------------

	/// <summary>
	/// 1 to max_selectable_num inclusive.
	/// </summary>
	public static int GetRandomNumForSelectButtons()
	{
		return Random.Range(1, GameData.max_selectable_num + 1);
	}

	/// <summary>
	/// The booster takes one more than any select button can.
	/// </summary>
	public static int GetItemNum()
	{
		return GameData.max_selectable_num + 1;
	}

	public static int GetLargestGetCountUser()
	{
		return GetCountUserAt(GameData.getCount.Length - 1);
	}

	/// <summary>
	/// The i-th smallest of the three counts.
	/// </summary>
	public static int GetCountUserAt(int i)
	{
		int[] sorted = (int[])GameData.getCount.Clone();
		System.Array.Sort(sorted);
		return sorted[i];
	}

	/// <summary>
	/// Potions for one booster use; the price rises as the board empties: step 1 while more than
	/// three quarters of the items are left, step 2 while more than half, step 3 after that.
	/// </summary>
	public static int CalculateCurrentBoostPrice()
	{
		if (GameData.gameMax > GameData.game3per4Count) {
			return GameDefine.boostPriceStep_1;
		} else if (GameData.gameMax > GameData.gameHalfCount) {
			return GameDefine.boostPriceStep_2;
		}
		return GameDefine.boostPriceStep_3;
	}

	/// <summary>
	/// The booster opens at level 5, where its tutorial is.
	/// </summary>
	public static bool CheckConditionForBoostButtonUse()
	{
		return GameData.currentPlayLevel >= 5;
	}

	/// <summary>
	/// The shuffle opens at level 3, where its tutorial is.
	/// </summary>
	public static bool CheckConditionForShuffleButtonUse()
	{
		return GameData.currentPlayLevel >= 3;
	}

	/// <summary>
	/// Every game the computer starts with a full row of potions and no items used.
	/// </summary>
	public static void InitComputerItemCount()
	{
		GameData.computerShuffleCount = 0;
		GameData.computerBoosterCount = 0;
		GameData.enemyPotionCount = GameDefine.enemyPotionLength;
	}

	/// <summary>
	/// Returns 0 (keep the move), 4 (booster) or 5 (shuffle). Items are used only when Algorithm
	/// found no good move and picked at random, and only while the enemy's potions pay for them,
	/// at the user's prices. At most one shuffle per computer turn: isComputerShffleUsed is cleared
	/// by the user's next move.
	/// </summary>
	public static int DecideComputerCheatForSelectedRandomly()
	{
		if (!GameFlowManager.isSelectedRandomly) {
			return 0;
		}

		int boostPrice = CalculateCurrentBoostPrice();
		if (GameFlowManager.needComputerBooster && GameData.enemyPotionCount >= boostPrice) {
			GameData.enemyPotionCount -= boostPrice;
			GameData.computerBoosterCount++;
			return 4;
		}

		if (GameFlowManager.needComputerShuffle && !GameFlowManager.isComputerShffleUsed && GameData.enemyPotionCount >= shufflePrice) {
			GameData.enemyPotionCount -= shufflePrice;
			GameData.computerShuffleCount++;
			GameFlowManager.isComputerShffleUsed = true;
			return 5;
		}

		return 0;
	}

	/// <summary>
	/// Slots 1..gameMax holding one of the types, nearest (highest slot) first.
	/// </summary>
	static Queue<int> GetValuableQueue(params CoinType[] types)
	{
		Queue<int> queue = new Queue<int>();
		for (int k = GameData.gameMax; k >= 1; k--) {
			Coin coin = GameData.coinSet[k];
			if (coin != null && System.Array.IndexOf(types, coin.type) >= 0) {
				queue.Enqueue(k);
			}
		}
		return queue;
	}

	public static Queue<int> GetValuableQueue_Dia_Bomb()
	{
		return GetValuableQueue(CoinType.DIAMOND, CoinType.BOMB);
	}

	public static Queue<int> GetValuableQueue_Bomb()
	{
		return GetValuableQueue(CoinType.BOMB);
	}

	public static Queue<int> GetValuableQueue_Bomb_Shield()
	{
		return GetValuableQueue(CoinType.BOMB, CoinType.SHIELD);
	}

	public static Queue<int> GetValuableQueue_Dia_Bomb_Shield()
	{
		return GetValuableQueue(CoinType.DIAMOND, CoinType.BOMB, CoinType.SHIELD);
	}

	public static Color GetSelectButtonColorByIsUser(bool isUser)
	{
		return isUser ? GameDefine.pinkSelectButtonColor : GameDefine.greenSelectButtonColor;
	}

	public static Color GetSelectButtonDarkColorByIsUser(bool isUser)
	{
		return isUser ? GameDefine.darkPinkSelectButtonColor : GameDefine.darkGreenSelectButtonColor;
	}


	//-------------------------------------------------------------
	// Board and map
	//-------------------------------------------------------------

	public static string[] Convert_Str_Comma(string s)
	{
		return s.Split(',');
	}

	public static string[] Convert_Str_Colon(string s)
	{
		return s.Split(':');
	}

	/// <summary>
	/// A copy the caller may change; null stays null.
	/// </summary>
	public static List<int> GetListFromArr(int[] arr)
	{
		if (arr == null) {
			return null;
		}
		return new List<int>(arr);
	}

	/// <summary>
	/// Picks a 1-based index with probability weight / sum of all weights (level sums are not
	/// 100). All-zero weights give 1, a coin.
	/// </summary>
	public static int GetPercent(int[] weights)
	{
		int sum = 0;
		for (int i = 0; i < weights.Length; i++) {
			sum += weights[i];
		}
		if (sum <= 0) {
			return 1;
		}

		int pick = Random.Range(0, sum);
		for (int i = 0; i < weights.Length; i++) {
			if (pick < weights[i]) {
				return i + 1;
			}
			pick -= weights[i];
		}
		return 1;
	}

	/// <summary>
	/// Local position of a slot under the board grid.
	/// </summary>
	public static Vector2 GetPosByIndex(int index)
	{
		Grid grid = GameData.map_grid_arr[index];
		return GetPosByGrid(grid.i, grid.j);
	}

	/// <summary>
	/// The board is centred on its grid; row 0 is the top and column 0 the left.
	/// </summary>
	public static Vector2 GetPosByGrid(int i, int j)
	{
		float x = (j - (GameData.column - 1) * 0.5f) * cellSize;
		float y = ((GameData.row - 1) * 0.5f - i) * cellSize;
		return new Vector2(x, y);
	}

	/// <summary>
	/// Side on which the neighbour (ni, nj) lies, seen from (ci, cj). A smaller i is UP.
	/// </summary>
	static Direction SideOf(int ci, int cj, int ni, int nj)
	{
		if (nj > cj) {
			return Direction.RIGHT;
		} else if (nj < cj) {
			return Direction.LEFT;
		} else if (ni < ci) {
			return Direction.UP;
		}
		return Direction.DOWN;
	}

	/// <summary>
	/// The current cell's side as seen from the next one: a next cell on the right gives LEFT.
	/// </summary>
	public static Direction CheckAdjacentNextDirection(int ci, int cj, int ni, int nj)
	{
		return SideOf(ni, nj, ci, cj);
	}

	/// <summary>
	/// The current cell's side as seen from the previous one.
	/// </summary>
	public static Direction CheckAdjacentPrevDirection(int ci, int cj, int pi, int pj)
	{
		return SideOf(pi, pj, ci, cj);
	}

	/// <summary>
	/// The pipe joining the sides of the previous and the next cell.
	/// </summary>
	public static PipeType CheckAdjacentDirection(int ci, int cj, int pi, int pj, int ni, int nj)
	{
		Direction prev = SideOf(ci, cj, pi, pj);
		Direction next = SideOf(ci, cj, ni, nj);
		bool prevH = prev == Direction.LEFT || prev == Direction.RIGHT;
		bool nextH = next == Direction.LEFT || next == Direction.RIGHT;

		if (prevH && nextH) {
			return PipeType.STRAIGHT_LANDSCAPE;
		} else if (!prevH && !nextH) {
			return PipeType.STRAIGHT_PORTRAIT;
		}

		Direction h = prevH ? prev : next;
		Direction v = prevH ? next : prev;
		if (h == Direction.LEFT) {
			return v == Direction.UP ? PipeType.BENT_LEFT_UP : PipeType.BENT_LEFT_DOWN;
		}
		return v == Direction.UP ? PipeType.BENT_RIGHT_UP : PipeType.BENT_RIGHT_DOWN;
	}

	/// <summary>
	/// Counter-clockwise z rotation: RIGHT 0, UP 90, LEFT 180, DOWN 270.
	/// </summary>
	public static Quaternion RotateTo(Direction d)
	{
		float angle = 0f;
		switch (d) {
		case Direction.UP:
			angle = 90f;
			break;
		case Direction.LEFT:
			angle = 180f;
			break;
		case Direction.DOWN:
			angle = 270f;
			break;
		}
		return Quaternion.Euler(0f, 0f, angle);
	}

	/// <summary>
	/// Up to count distinct random slots in 1..gameMax holding the type, or null when none does.
	/// </summary>
	public static int[] GetRandomIndexMultiBySelect(int count, CoinType type)
	{
		List<int> found = new List<int>();
		for (int k = 1; k <= GameData.gameMax; k++) {
			if (GameData.coinSet[k] != null && GameData.coinSet[k].type == type) {
				found.Add(k);
			}
		}
		if (found.Count == 0) {
			return null;
		}

		int[] picked = new int[Mathf.Min(count, found.Count)];
		for (int n = 0; n < picked.Length; n++) {
			int r = Random.Range(0, found.Count);
			picked[n] = found[r];
			found.RemoveAt(r);
		}
		return picked;
	}


	//-------------------------------------------------------------
	// Effect positions (screen units, origin at the bottom left)
	//-------------------------------------------------------------

	/// <summary>
	/// A point above the board.
	/// </summary>
	public static Vector2 GetUpsideRandomPos()
	{
		return new Vector2(Random.Range(240f, 840f), Random.Range(1400f, 1600f));
	}

	/// <summary>
	/// A point just above GetUIEffectStartPos.
	/// </summary>
	public static Vector2 GetUpsideRandomPosForUIEffect()
	{
		return new Vector2(Random.Range(340f, 740f), Random.Range(1100f, 1300f));
	}

	/// <summary>
	/// A point in the middle of the screen.
	/// </summary>
	public static Vector2 GetRandomPos()
	{
		return new Vector2(Random.Range(140f, 940f), Random.Range(460f, 1460f));
	}

	/// <summary>
	/// A point on one screen edge: 0 left, 1 right, 2 top, 3 bottom.
	/// </summary>
	public static Vector2 GetRandomPosForBigWin(int dir)
	{
		switch (dir) {
		case 0:
			return new Vector2(0f, Random.Range(0f, screenHeight));
		case 1:
			return new Vector2(screenWidth, Random.Range(0f, screenHeight));
		case 2:
			return new Vector2(Random.Range(0f, screenWidth), screenHeight);
		default:
			return new Vector2(Random.Range(0f, screenWidth), 0f);
		}
	}

	/// <summary>
	/// A point in the half of the screen on the dir side (as in GetRandomPosForBigWin).
	/// </summary>
	public static Vector2 GetRandomPosWide(int dir)
	{
		switch (dir) {
		case 0:
			return new Vector2(Random.Range(40f, 540f), Random.Range(160f, 1760f));
		case 1:
			return new Vector2(Random.Range(540f, 1040f), Random.Range(160f, 1760f));
		case 2:
			return new Vector2(Random.Range(40f, 1040f), Random.Range(960f, 1760f));
		default:
			return new Vector2(Random.Range(40f, 1040f), Random.Range(160f, 960f));
		}
	}

	/// <summary>
	/// Shop reward icons start at the screen centre. Must stay a Vector3: UIEffectManager unboxes
	/// it as one.
	/// </summary>
	public static Vector3 GetUIEffectStartPos()
	{
		return new Vector3(screenWidth * 0.5f, screenHeight * 0.5f, 0f);
	}

	/// <summary>
	/// Boxed in the order and types UIEffectManager.CreateCoinUIEffect_Coroutine unboxes.
	/// </summary>
	public static object[] MakeParmsForUIEffect(Vector3 startPos, UIEffect_Type type, int count, int totalValue)
	{
		return new object[] { startPos, type, count, totalValue };
	}

	public static bool IsUIEffect()
	{
		return UIEffectManager.Instance().uiEffectList.Count > 0;
	}


	//-------------------------------------------------------------
	// Time and shop
	//-------------------------------------------------------------

	/// <summary>
	/// Unix seconds, so saved times stay valid across launches.
	/// </summary>
	public static int GetNowTime()
	{
		return (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
	}

	/// <summary>
	/// Seconds still to wait, in [0, waitingTime]; a clock set back never waits longer.
	/// </summary>
	public static int CalculateFreeBonusTime(int lastRefillTime, int waitingTime)
	{
		return Mathf.Clamp(waitingTime - (GetNowTime() - lastRefillTime), 0, waitingTime);
	}

	/// <summary>
	/// zeroText at 0 or less (callers compare with it), else "HH:MM:SS".
	/// </summary>
	public static string MakeTextFromInt(int seconds, string zeroText)
	{
		if (seconds <= 0) {
			return zeroText;
		}
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
	}

	public static void CheckButtonColor(Image image, string text, string freeText, Sprite onSprite, Sprite offSprite)
	{
		image.sprite = text == freeText ? onSprite : offSprite;
	}

	/// <summary>
	/// Drops duplicates and waits that are already over (0 or less).
	/// </summary>
	public static int[] RemoveRepititionWithCheckCondition(int[] arr)
	{
		List<int> list = new List<int>();
		for (int i = 0; i < arr.Length; i++) {
			if (arr[i] > 0 && !list.Contains(arr[i])) {
				list.Add(arr[i]);
			}
		}
		return list.ToArray();
	}

	public static int[] ArrangeAscendingForArr(int[] arr)
	{
		int[] sorted = (int[])arr.Clone();
		System.Array.Sort(sorted);
		return sorted;
	}


	//-------------------------------------------------------------
	// Loss streak
	//-------------------------------------------------------------

	public static void PlusConsecutiveLostCount()
	{
		LocalDataManager.Save_CONSECUTIVE_LOST_COUNT(LocalDataManager.Load_CONSECUTIVE_LOST_COUNT() + 1);
	}

	public static void InitConsecutiveLostCount()
	{
		LocalDataManager.Save_CONSECUTIVE_LOST_COUNT(0);
	}


	//-------------------------------------------------------------
	// Analytics: no service here, so events go to the log
	//-------------------------------------------------------------

	public static void SendCustomEvent(string name)
	{
		Debug.Log("Event / " + name);
	}

	public static void SendGameStartEvent()
	{
		Debug.Log("Event / GAME_START / level " + GameData.currentPlayLevel + " / play " + GameData.playCount);
	}

	/// <summary>
	/// result 1 won, 0 lost; reason -1 none, 1 score, 2 retry or quit.
	/// </summary>
	public static void SendGameEndEvent(int result, int reason)
	{
		Debug.Log("Event / GAME_END / level " + GameData.currentPlayLevel + " / result " + result + " / reason " + reason);
	}

	/// <summary>
	/// shop 1 coins, 2 potions; item is the row, 1-based.
	/// </summary>
	public static void SendShopEvent(int shop, int item)
	{
		Debug.Log("Event / SHOP / shop " + shop + " / item " + item);
	}

	/// <summary>
	/// kind 0 cancelled, 1 played; value is the payout multiplier (1 for no win).
	/// </summary>
	public static void SendSlotEvent(int kind, int value)
	{
		Debug.Log("Event / SLOT / kind " + kind + " / value " + value);
	}
}
