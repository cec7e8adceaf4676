/*
 * Keeps the game's shared state in static fields and fills them from locally loaded data before
 * the world map or a match is shown. Force_Start_WorldMap decides which stage and level ball the
 * map shows, and may open a rate-me popup or a level ball. Force_Start and Force_Restart run the
 * same two steps. They reset the per-match counters, choose enemy skills for the current stage,
 * and then build the board through SetMap. SetMap reads the MAP entry keyed by currentPlayLevel
 * and turns the generated map text into a row/column index grid plus a lookup from cell number to
 * position. GameDefine supplies the sizes, timings, colors and prices these fields use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every field is static, so values last until the next reset and are shared by all callers; the
/// empty constructor adds no state.
/// </summary>
public class GameData
{
	/// <summary>
	/// Used as the string key into MAP and to derive the enemy stage, so it must be set before
	/// Force_Start or Force_Restart is called.
	/// </summary>
	public static int currentPlayLevel = 1;
	public static int currentViewStage = 1;
	/// <summary>
	/// SetWorldMapData sets this to 0 on STAGE_UP and to 9 on STAGE_DOWN, and otherwise derives it
	/// from a level index.
	/// </summary>
	public static int currentViewLevelBallArrIndex = 1;
	public static WorldMapState worldMapState = WorldMapState.GID_FOCUS;
	public static FreeFocusState freeFocusState = FreeFocusState.AFTER_GAMEPLAY;
	/// <summary>
	/// Read only in the GID_FOCUS branch of SetWorldMapData, where it chooses between the rate-me
	/// check and the stage-1 rule.
	/// </summary>
	public static bool needLevelPopup = false;
    public static int enemyPotionCount = 1;
    public static Dictionary<string, int> skillsData;
    public static Dictionary<string, int> enemySkillsData;
    public static int computerShuffleCount = 0;	// 현재 인간과 맞붙는 게임에서 컴퓨터가 숍에서 구매한 아이템의 수
    public static int computerBoosterCount = 0;
	public static bool shuffleBlockUsed = false;

	public static int totalLevel = 1;
	/// <summary>
	/// Recomputed at every match start from enemySkillsData.
	/// </summary>
	public static int totalEnemyLevel = 1;

	public static Coin[] coinSet;
	public static Tile[] tileSet;
	/// <summary>
	/// Lengths come from GameDefine (101 and 3); getCount slots 0 to 2 are refilled by each SetMap.
	/// </summary>
	public static int[] game = new int[GameDefine.gameArrLength];
	public static int[] getCount = new int[GameDefine.getCountArrLength];

	public static int gameMin;
	public static int gameMax;
	public static int gameHalfCount;
	public static int game3per4Count;
	public static int turnCount = 0;
	public static Queue<int> valuableQueue;

	public static List<Transform> coinEffectList;
	public static List<int> addCoinList;

	public static List<Transform> presentEffectList;
	public static List<int> selectedPresentIndexList;

	public static List<Transform> diamondEffectList;
	public static List<int> addCoinForDiamondList;

	public static List<Transform> endEffectList;
	public static List<int> addCoinForEndList;

	public static List<Transform> bombEffectList;
	public static List<Transform> shieldEffectList;
	public static List<Transform> crashEffectList;

	public static List<Transform> stealEffectList;
	public static List<int> addCoinForStealList;

	public static float selectedDiamondEffectGapTime;
	/// <summary>
	/// The end and steal gap times are reset to GameDefine defaults at every match start in
	/// SetGamePlayData.
	/// </summary>
	public static float selectedEndEffectGapTime;
	public static float selectedStealEffectGapTime;


	/// <summary>
	/// These are sized once, when the class initializes, from GameDefine.coinTowerLength and
	/// bagTowerLength; later changes to those values do not resize them.
	/// </summary>
	public static Transform[] towerCoinUser_arr = new Transform[GameDefine.coinTowerLength];
	public static Transform[] towerCoinComputer_arr = new Transform[GameDefine.coinTowerLength];

	public static Transform[] towerBagUser_arr = new Transform[GameDefine.bagTowerLength];
	public static Transform[] towerBagComputer_arr = new Transform[GameDefine.bagTowerLength];

    public static int playCount = 0;	// 실행 후 플레이한 게임 횟수
	public static TurnType currentTurnType;

	/// <summary>
	/// Indexed by cell number from the map text, with length row*column+1, so numbers 0 to
	/// row*column fit. For example, a 5x6 map gives 31 slots.
	/// </summary>
	public static Grid[] map_grid_arr;
	/// <summary>
	/// [i, j] holds the cell number at row i, column j; together with map_grid_arr it gives lookup
	/// in both directions.
	/// </summary>
	public static int[,] map_index_arr2;
	public static int gameFee;
	public static int column;
	public static int row;
	/// <summary>
	/// Integer half of row plus column, set in SetMap; for example, 5 rows and 6 columns give 11/2
	/// = 5.
	/// </summary>
	public static int max_selectable_num;

	/// <summary>
	/// Each of these arrays is null when its list string in MAP is null or empty.
	/// </summary>
	public static int[] blue_bomb_arr;	// 폭탄
	public static int[] pink_bomb_arr;
	public static int[] purple_bomb_arr;

	public static int[] shield_arr;	// 방어막
	public static int[] shuffle_arr;	// 섞기
	public static int[] random_arr; // 보물상자

	public static int[] blue_chup_arr;	// 내 것으로 만들기
	public static int[] pink_chup_arr;
	public static int[] purple_chup_arr;

	public static int[] blue_diamond_arr;
	public static int[] pink_diamond_arr;
	public static int[] purple_diamond_arr;
	public static int[] yellow_diamond_arr;
	public static int[] green_diamond_arr;
	/// <summary>
	/// Each ratio is 0 when its MAP string is null or empty.
	/// </summary>
	public static int ratio_coin;

	public static int ratio_blue_candy;
	public static int ratio_pink_candy;
	public static int ratio_purple_candy;
	public static int ratio_yellow_candy;
	public static int ratio_green_candy;

	public static int ratio_blue_dia;
	public static int ratio_pink_dia;
	public static int ratio_purple_dia;
	public static int ratio_yellow_dia;
	public static int ratio_green_dia;
	public static int bigWinRound;

    public static int tempCoinWin;
    public static int tempCoinUser;
    public static int tempCoinComputer;

    /// <summary>
    /// Both are cleared to false at every match start.
    /// </summary>
    public static bool isUserShieldOn;
    public static bool isComputerShieldOn;

    public static int bigWinCoin;


	public GameData()
	{

	}


	public static void Force_Start_WorldMap()
	{
		SetWorldMapData();
	}


	public static void Force_Start()
	{
		SetGamePlayData();
		SetMap();
	}
	
	
	public static void Force_Restart()
	{
		SetGamePlayData();
		SetMap();
	}


	/// <summary>
	/// With GID_FOCUS, the view follows the stored GID; otherwise freeFocusState alone picks the
	/// ball index and leaves currentViewStage unchanged.
	/// </summary>
	static void SetWorldMapData()
	{
		if (worldMapState == WorldMapState.GID_FOCUS) {
			currentViewStage = GameUtils.GetCurrentStageByGid();
			currentViewLevelBallArrIndex = GameUtils.GetLevelBallArrIndexByLevelIndex(LocalDataManager.Load_GID());

			if (needLevelPopup) {
				// The key defaults to 0 when never stored. So at stage 3, ball index 0 and no
				// stored value, the rate-me popup opens instead of the level ball.
				int rateMeComplete = PlayerPrefs.GetInt(PopupRateMe.RATE_COMPLETE, 0);
				if (currentViewStage >= 3 && currentViewLevelBallArrIndex == 0 && rateMeComplete < 1) {
					Core.WorldMap().popupManager_WorldMap.rateMePopup.OpenPopup();
				} else {
					Core.WorldMap().OnClickLevelBall(LocalDataManager.Load_GID());
				}
			} else {
				// Without the popup flag, the level ball opens automatically only at stage 1,
				// index 0.
				if (currentViewStage == 1 && currentViewLevelBallArrIndex == 0) {
					Core.WorldMap().OnClickLevelBall(LocalDataManager.Load_GID());
				}
			}
		} else if (freeFocusState == FreeFocusState.AFTER_GAMEPLAY) {
			// Focuses the ball of the level just played.
			currentViewLevelBallArrIndex = GameUtils.GetLevelBallArrIndexByLevelIndex(currentPlayLevel);
		} else if (freeFocusState == FreeFocusState.STAGE_UP) {
			currentViewLevelBallArrIndex = 0;
		} else if (freeFocusState == FreeFocusState.STAGE_DOWN) {
			currentViewLevelBallArrIndex = 9;
		}
	}


	static void SetGamePlayData()
	{
		selectedEndEffectGapTime = GameDefine.endEffectGapTime;
		selectedStealEffectGapTime = GameDefine.stealEffectGapTime;

		// Per-match state is cleared here, so a restart begins with no shields, no pending
		// temporary coins and a turn count of 0.
		isUserShieldOn = false;
		isComputerShieldOn = false;

		bigWinRound = 0;
		tempCoinWin = 0;
		tempCoinUser = 0;
		tempCoinComputer = 0;
		gameMin = 0;
		turnCount = 0;


		GameUtils.InitComputerItemCount();
		// Increments on both a start and a restart, so each one counts as a play.
		playCount++;

		shuffleBlockUsed = false;


		// ENEMY_SKILLS
		ENEMY_SKILLS ENEMY_SKILLS = LocalDataManager.Load_ENEMY_SKILLS();
		// ENEMY_SKILLS is keyed by the stage number as a string (stage 2 becomes "2"); if there is
		// no entry, the general SKILLS data is used.
		int stage = GameUtils.GetCurrentStageByLevel(currentPlayLevel);

		if (ENEMY_SKILLS.ENEMY_SKILLS_Dic.ContainsKey(stage.ToString())) {
			enemySkillsData = ENEMY_SKILLS.ENEMY_SKILLS_Dic[stage.ToString()].SKILLS_Dic;
		} else {
			enemySkillsData = LocalDataManager.Load_SKILLS().SKILLS_Dic;
		}

		totalEnemyLevel = GameUtils.GetTotalLevel(enemySkillsData);
	}


	/// <summary>
	/// Clears the target first, so a level without this list does not keep the previous level's
	/// array. If the split yields "3", "7" and "12", the result is {3, 7, 12}. A piece that is not
	/// numeric makes int.Parse throw a FormatException.
	/// </summary>
	static void SetIndexArr(ref int[] index_arr, string rawList)
	{
		index_arr = null;
		
		if (rawList != null && rawList.Length > 0) {
			string[] str_split = GameUtils.Convert_Str_Comma(rawList);
			index_arr = new int[str_split.Length];
			
			for (int i = 0 ; i < str_split.Length; i++) {
				index_arr[i] = int.Parse(str_split[i]);
			}
		}
	}
	
	
	/// <summary>
	/// Null or empty gives 0; any other text must parse as an int or int.Parse throws.
	/// </summary>
	static void SetRatio(ref int ratio, string ratioStr)
	{
		if (ratioStr != null && ratioStr.Length > 0) {
			ratio = int.Parse(ratioStr);
		} else {
			ratio = 0;
		}
	}

	
	public static void SetMap()
	{
		// Every MAP_Dic lookup below throws a KeyNotFoundException if there is no entry for
		// currentPlayLevel.
		MAP MAP = LocalDataManager.Load_MAP();
		VERSION VERSION = LocalDataManager.Load_VERSION();
		gameFee = int.Parse(MAP.MAP_Dic[currentPlayLevel.ToString()].game_fee);

		SetRatio(ref ratio_coin, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_coin);
		SetRatio(ref ratio_blue_candy, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_blue_candy);
		SetRatio(ref ratio_pink_candy, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_pink_candy);
		SetRatio(ref ratio_purple_candy, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_purple_candy);
		SetRatio(ref ratio_yellow_candy, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_yellow_candy);
		SetRatio(ref ratio_green_candy, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_green_candy);
		SetRatio(ref ratio_blue_dia, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_blue_dia);
		SetRatio(ref ratio_pink_dia, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_pink_dia);
		SetRatio(ref ratio_purple_dia, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_purple_dia);
		SetRatio(ref ratio_yellow_dia, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_yellow_dia);
		SetRatio(ref ratio_green_dia, MAP.MAP_Dic[currentPlayLevel.ToString()].ratio_green_dia);

		SetIndexArr(ref shield_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].shield_list);
		SetIndexArr(ref shuffle_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].shuffle_list);
		SetIndexArr(ref random_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].random_list);
		
		SetIndexArr(ref blue_chup_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].blue_chup_list);
		SetIndexArr(ref pink_chup_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].pink_chup_list);
		SetIndexArr(ref purple_chup_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].purple_chup_list);

		SetIndexArr(ref blue_bomb_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].blue_bomb_list);
		SetIndexArr(ref pink_bomb_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].pink_bomb_list);
		SetIndexArr(ref purple_bomb_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].purple_bomb_list);

		SetIndexArr(ref blue_diamond_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].blue_dia_list);
		SetIndexArr(ref pink_diamond_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].pink_dia_list);
		SetIndexArr(ref purple_diamond_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].purple_dia_list);
		SetIndexArr(ref yellow_diamond_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].yellow_dia_list);
		SetIndexArr(ref green_diamond_arr, MAP.MAP_Dic[currentPlayLevel.ToString()].green_dia_list);


		// These locals hide the static row and column and only feed MapDataMaker; the statics are
		// set from the generated text, hence the GameData qualification.
		int row = int.Parse(MAP.MAP_Dic[currentPlayLevel.ToString()].row);
		int column = int.Parse(MAP.MAP_Dic[currentPlayLevel.ToString()].column);
		string type = MAP.MAP_Dic[currentPlayLevel.ToString()].type;

		string map_data = MapDataMaker.CreateMapData(row, column, type);

		// When map_data is null, row, column and both grid arrays keep what the previous call
		// left.
		if (map_data != null) {
			string[] line_split = GameUtils.Convert_Str_Colon(map_data);
			GameData.row = line_split.Length;
			
			// The column count is taken from the first line, so later lines need no more entries
			// than that, or map_index_arr2 indexing goes out of range.
			string[] column_Ary = GameUtils.Convert_Str_Comma(line_split[0]);
			GameData.column = column_Ary.Length;

			GameData.max_selectable_num = (GameData.row + GameData.column) / 2;
			GameData.map_grid_arr = new Grid[GameData.row * GameData.column + 1];
			GameData.map_index_arr2 = new int[GameData.row, GameData.column];

			for(int i = 0; i < line_split.Length; i++)
			{
				string[] str_split = GameUtils.Convert_Str_Comma(line_split[i]);
				
				for(int j = 0; j < str_split.Length; j++)
				{
					map_index_arr2[i, j] = int.Parse(str_split[j]);
					Grid grid = new Grid();
					grid.i = i;
					grid.j = j;
					// A repeated cell number overwrites the earlier Grid, and a number above
					// row*column throws an IndexOutOfRangeException.
					map_grid_arr[int.Parse(str_split[j])] = grid;
				}
			}
		}


		// Each of the three slots gets its own draw, refreshed every time SetMap runs.
		getCount[0] = GameUtils.GetRandomNumForSelectButtons();
		getCount[1] = GameUtils.GetRandomNumForSelectButtons();
		getCount[2] = GameUtils.GetRandomNumForSelectButtons();
	}
}


/// <summary>
/// The row (i) and column (j) of one board cell, stored in map_grid_arr under that cell's number.
/// </summary>
public class Grid
{
	public int i;
	public int j;
}


/// <summary>
/// Holds only static values, which GameData reads in its static initializers and in
/// SetGamePlayData.
/// </summary>
public class GameDefine : MonoBehaviour {
    public static int freeCoinSmallWaitingTime = 10800; // (60 * 60) * 3;
    public static int freeCoinLargeWaitingTime = 21600; // (60 * 60) * 6;
	public static int freePotionSmallWaitingTime = 28800; // (60 * 60) * 8;
	public static int freePotionLargeWaitingTime = 57600; // (60 * 60) * 16;
	public static int waitingTimeDay3 = 259200;	// (24 * 3)시간 (1440 * 60) * 3; 

    public static int gameArrLength = 101;
	public static int getCountArrLength = 3;

	/// <summary>
	/// Channels are byte values divided by 255f into Unity's 0 to 1 range; for example, alpha
	/// 200/255f is about 0.78.
	/// </summary>
	public static Color darkTileColor = new Color(94/255f, 144/255f, 172/255f, 255/255f);
	public static Color lightTileColor = new Color(71/255f, 106/255f, 168/255f, 200/255f);

	public static Color greyColor = new Color(161/255f, 161/255f, 161/255f, 255/255f);
	public static Color darkGreyColor = new Color(83/255f, 83/255f, 83/255f, 255/255f);

	public static Color lightYellowColor = new Color(251/255f, 237/255f, 141/255f, 255/255f);

	public static Color darkPinkColor = new Color(191/255f, 79/255f, 121/255f, 255/255f);
	public static Color darkPurpleColor = new Color(159/255f, 125/255f, 255/255f, 255/255f);

	public static Color blueSelectButtonColor = new Color(111/255f, 203/255f, 228/255f, 230/255f);
	public static Color greenSelectButtonColor = new Color(135/255f, 223/255f, 105/255f, 230/255f);
	public static Color pinkSelectButtonColor = new Color(255/255f, 170/255f, 197/255f, 230/255f);

	public static Color darkBlueSelectButtonColor = new Color(82/255f, 182/255f, 217/255f, 120/255f);
	public static Color darkGreenSelectButtonColor = new Color(97/255f, 187/255f, 96/255f, 120/255f);
	public static Color darkPinkSelectButtonColor = new Color(255/255f, 139/255f, 176/255f, 120/255f);


	public static float startEffectTweenTime = 0.3f;
	public static float endEffectTweenTime = 0.4f;
	public static float bigwinEffectTweenTime = 0.5f;
	public static float presentEffectTweenTime = 0.5f;

	public static float diamondEffectTweenTime = 0.4f; // total
	/// <summary>
	/// Computed once at class initialization as 0.08 and 0.32, which add up to the 0.4 total;
	/// changing diamondEffectTweenTime later does not update them.
	/// </summary>
	public static float diamondEffectTweenTime20per = diamondEffectTweenTime * 0.2f;
	public static float diamondEffectTweenTime80per = diamondEffectTweenTime * 0.8f;

	public static float coinEffectTweenTime = 0.3f;
	public static float bombEffectTweenTime = 0.5f;
	public static float stealEffectTweenTime = 0.3f;
	
	public static float startEffectGapTime = 0.05f;
	/// <summary>
	/// SetGamePlayData copies this into GameData.selectedEndEffectGapTime at every match start.
	/// </summary>
	public static float endEffectGapTime = 0.02f;
	public static float endEffectFastGapTime = 0.01f;
	public static float presentEffectGapTime = 0.3f;
	public static float diamondEffectGapTime = 0.01f;

	public static float coinEffectGapTime = 0.1f;
	public static float stealEffectGapTime = 0.02f;
	public static float stealEffectFastGapTime = 0.015f;
	public static float stealEffectVeryFastGapTime = 0.01f;
	public static float coinEffectGapTime_Half = 0.05f;

	// TOWER
    public static int coinTowerLength = 100;
    /// <summary>
    /// Both tower lengths size GameData's tower Transform arrays when that class first initializes.
    /// </summary>
    public static int bagTowerLength = 20;

	// PRICE
	public static int enemyPotionLength = 6;

	public static int boostPriceStep_1 = 2;
	public static int boostPriceStep_2 = 3;
	public static int boostPriceStep_3 = 4;
	public static int spinPrice = 2;

	public static string Enter = "Enter";
	public static string Exit = "Exit";
	public static string ExitForItem = "ExitForItem";
	public static string IdleToExit = "IdleToExit";
}
