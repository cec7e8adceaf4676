/*
 * Keeps the game's persistent state in Easy Save 2 entries, each under its own DefineKey name.
 * Integer entries hold coins, potions, the current GID, a losing-streak count and the free-reward
 * timers; JSON entries hold the level table, enemy skill tiers, player skill levels and a version
 * record. The Init_ methods write defaults only where an entry is missing. Init_VERSION has to run
 * before Init_MAP and Init_ENEMY_SKILLS, because both read the version record without checking
 * that it exists. Those two rebuild their table when the stored counter is below the BuildSet
 * value or the entry is gone, then raise the counter. Save_SKILLS also refreshes GameData's
 * in-memory skills and total level.
 */
using System.Collections.Generic;
using CommonGame;
using Stores;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Local save store for the game. Every member but UserID and the empty Unity callbacks is static,
/// and each value lives in its own Easy Save 2 entry named by a DefineKey constant. Scalars are
/// stored as ints; the level table, enemy skills, player skills and version record are stored as
/// JsonFx JSON strings.
/// </summary>
public class LocalDataManager : MonoBehaviour {

    public int UserID;

    public void Awake() {
    }

    // Use this for initialization
    public void Start () {

    }
    /// <summary>
    /// Seeds every integer entry a fresh install needs, one existence check per key. A value
    /// already on disk is left exactly as it is. Calling this twice therefore changes nothing the
    /// second time, and a player's balance or timers are not reset on a later launch.
    /// Load_CONSECUTIVE_LOST_COUNT and the four Load_FREE_*_TIME methods read their keys with no
    /// existence check, so they rely on this method having run first.
    /// </summary>
    public static void Init_LOCAL_INFO()
    {
        // Starting coin balance is 1000 on first run. Once COIN exists, later Save_COIN calls own
        // the value and this branch is skipped.
        if (!ES2.Exists(DefineKey.FileName_COIN))
        {
            // Goes through Save_COIN rather than ES2 directly, so the key name comes from a single
            // place.
            Save_COIN(1000);
        }
        if (!ES2.Exists(DefineKey.FileName_GID))
        {
            // GID starts at 1. Load_GID returns -1 only while this entry is still absent, so after
            // this call it returns the stored value.
            Save_GID(1);
        }

        if (!ES2.Exists(DefineKey.FileName_POTION))
        {
            // A new player starts with 7 potions, written through Save_POTION like the coin
            // default above.
            Save_POTION(7);
        }
        
        if (!ES2.Exists(DefineKey.FileName_CONSECUTIVE_LOST_COUNT))
        {
            // The losing-streak counter starts at zero. Its loader has no fallback, so this
            // default is what makes a first Load_CONSECUTIVE_LOST_COUNT call possible.
            Save_CONSECUTIVE_LOST_COUNT(0);
        }

        //for Free COIN
        if (!ES2.Exists(DefineKey.FileName_FREE_COIN_TIME_SMALL))
        {
            // The waiting time and its last-refill stamp are written as a pair, but only the timer
            // key is checked. If the timer entry exists and the refill entry does not, this branch
            // is skipped and the refill entry stays missing.
            // Load_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL then logs and returns -1.
            Save_FREE_COIN_TIME_SMALL(GameDefine.freeCoinSmallWaitingTime);
            // Stamps the refill time with the current time as an int from GameUtils.GetNowTime.
            // Each of the four blocks calls it separately, so the stamps can differ if the clock
            // moves on between calls.
            Save_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL(GameUtils.GetNowTime());
        }

        if (!ES2.Exists(DefineKey.FileName_FREE_COIN_TIME_LARGE))
        {
            // Same pairing for the large free-coin reward: GameDefine.freeCoinLargeWaitingTime as
            // the timer and the current time as the refill stamp, both written only when the timer
            // key is absent.
            Save_FREE_COIN_TIME_LARGE(GameDefine.freeCoinLargeWaitingTime);
            Save_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE(GameUtils.GetNowTime());
        }

        //for Free POTION
        if (!ES2.Exists(DefineKey.FileName_FREE_POTION_TIME_SMALL))
        {
            // Free-potion timers follow the same pattern as the coin ones, with their own
            // GameDefine waiting times and their own refill keys.
            Save_FREE_POTION_TIME_SMALL(GameDefine.freePotionSmallWaitingTime);
            Save_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL(GameUtils.GetNowTime());
        }

        if (!ES2.Exists(DefineKey.FileName_FREE_POTION_TIME_LARGE))
        {
            // The last of the four timer pairs. It is gated on FREE_POTION_TIME_LARGE alone, like
            // the others.
            Save_FREE_POTION_TIME_LARGE(GameDefine.freePotionLargeWaitingTime);
            Save_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE(GameUtils.GetNowTime());
        }        
    }

    /// <summary>
    /// Reads the key directly, with no existence check and no -1 fallback, unlike Load_POTION or
    /// Load_COIN. It depends on Init_LOCAL_INFO having written a value first.
    /// </summary>
    public static int Load_CONSECUTIVE_LOST_COUNT()
    {
        return ES2.Load<int>(DefineKey.FileName_CONSECUTIVE_LOST_COUNT);
    }

    /// <summary>
    /// Replaces whatever count is stored under the key. Nothing here checks the range, so resetting
    /// or incrementing is up to the caller.
    /// </summary>
    public static void Save_CONSECUTIVE_LOST_COUNT(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_CONSECUTIVE_LOST_COUNT);
    }

    /// <summary>
    /// Returns -1 when the POTION entry does not exist, and the stored value otherwise. Save_POTION
    /// accepts any int, so a stored -1 and a missing entry look the same to a caller.
    /// </summary>
    public static int Load_POTION()
    {
        int iVal = -1;

        if (ES2.Exists(DefineKey.FileName_POTION))
        {
            iVal = ES2.Load<int>(DefineKey.FileName_POTION);
        }

        return iVal;
    }

    /// <summary>
    /// Writes the potion count as given. Zero and negative numbers are stored unchanged, since no
    /// bounds are applied.
    /// </summary>
    public static void Save_POTION(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_POTION);
    }

    /// <summary>
    /// Same pattern as Load_POTION: -1 when the COIN key is absent, otherwise the stored int. After
    /// Init_LOCAL_INFO the -1 path is reached only if the entry is deleted later.
    /// </summary>
    public static int Load_COIN()
    {
        int iVal = -1;

        if (ES2.Exists(DefineKey.FileName_COIN))
        {
            iVal = ES2.Load<int>(DefineKey.FileName_COIN);    
        }

        return iVal;
    }

    /// <summary>
    /// Overwrites the balance outright. Any arithmetic on coins, such as subtracting a level's
    /// game_fee, has to be done by the caller before this call.
    /// </summary>
    public static void Save_COIN(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_COIN);
    }

    /// <summary>
    /// Returns -1 if GID was never saved, otherwise the stored value. Init_LOCAL_INFO seeds it with
    /// 1.
    /// </summary>
    public static int Load_GID()
    {
        int iVal = -1;

        if (ES2.Exists(DefineKey.FileName_GID))
        {
            iVal = ES2.Load<int>(DefineKey.FileName_GID);    
        }

        return iVal;
    }

    /// <summary>
    /// Stores the GID as a plain int. The level table keys its entries by strings ("1", "2", ...),
    /// so a caller matching this value against MAP_Dic has to convert it.
    /// </summary>
    public static void Save_GID(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_GID);
    }

    /// <summary>
    /// Like the other timer loaders, this reads without an existence check and returns exactly what
    /// Init_LOCAL_INFO or a later save wrote.
    /// </summary>
    public static int Load_FREE_COIN_TIME_SMALL()
    {
        return ES2.Load<int>(DefineKey.FileName_FREE_COIN_TIME_SMALL);
    }

    /// <summary>
    /// Replaces the stored small free-coin waiting time. Init_LOCAL_INFO writes the first value
    /// from GameDefine.freeCoinSmallWaitingTime.
    /// </summary>
    public static void Save_FREE_COIN_TIME_SMALL(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_FREE_COIN_TIME_SMALL);
    }

    /// <summary>
    /// Large free-coin waiting time, read with no fallback. It is paired with
    /// FileName_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE, which does have a -1 fallback.
    /// </summary>
    public static int Load_FREE_COIN_TIME_LARGE()
    {
        return ES2.Load<int>(DefineKey.FileName_FREE_COIN_TIME_LARGE);
    }

    public static void Save_FREE_COIN_TIME_LARGE(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_FREE_COIN_TIME_LARGE);
    }

    /// <summary>
    /// Returns -1 and writes a debug log when the refill stamp is absent. The -1 lets a caller tell
    /// a missing stamp from a real time value.
    /// </summary>
    public static int Load_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL()
    {
        int iVal = -1;

        if (ES2.Exists(DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL))
        {
            iVal = ES2.Load<int>(DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL);
        }
        else
        {
            // Only logs. No default is written here, so every later call logs again until
            // something saves the stamp.
            Debug.Log("!! E / Load_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL / file not exist");
        }

        return iVal;
    }

    /// <summary>
    /// Stores the refill stamp as an int, so the value must fit the int that GameUtils.GetNowTime
    /// returns elsewhere in this class.
    /// </summary>
    public static void Save_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL);
    }

    /// <summary>
    /// Same -1 and log fallback as the small variant. The log text quotes the DefineKey member name
    /// rather than the method name.
    /// </summary>
    public static int Load_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE()
    {
        int iVal = -1;

        if (ES2.Exists(DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE))
        {
            iVal = ES2.Load<int>(DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE);
        }
        else
        {
            Debug.Log("!! E / FileName_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE / file not exist");
        }

        return iVal;
    }

    /// <summary>
    /// Overwrites the large free-coin refill stamp. Nothing ties it to the matching waiting-time
    /// entry, so the two are updated independently.
    /// </summary>
    public static void Save_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE);
    }

    /// <summary>
    /// Small free-potion waiting time, read directly. This and the three other timer loaders are
    /// the methods that need Init_LOCAL_INFO to have run.
    /// </summary>
    public static int Load_FREE_POTION_TIME_SMALL()
    {
        return ES2.Load<int>(DefineKey.FileName_FREE_POTION_TIME_SMALL);
    }

    /// <summary>
    /// Stores the small free-potion waiting time as given, replacing any earlier value.
    /// </summary>
    public static void Save_FREE_POTION_TIME_SMALL(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_FREE_POTION_TIME_SMALL);
    }

    /// <summary>
    /// Large free-potion waiting time, with no existence check, like Load_FREE_POTION_TIME_SMALL.
    /// </summary>
    public static int Load_FREE_POTION_TIME_LARGE()
    {
        return ES2.Load<int>(DefineKey.FileName_FREE_POTION_TIME_LARGE);
    }

    /// <summary>
    /// Replaces the large free-potion waiting time. The first value comes from
    /// GameDefine.freePotionLargeWaitingTime.
    /// </summary>
    public static void Save_FREE_POTION_TIME_LARGE(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_FREE_POTION_TIME_LARGE);
    }

    /// <summary>
    /// Returns -1 with a log when the small free-potion refill stamp is missing, mirroring the
    /// free-coin refill loaders.
    /// </summary>
    public static int Load_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL()
    {
        int iVal = -1;

        if (ES2.Exists(DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL))
        {
            iVal = ES2.Load<int>(DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL);
        }
        else
        {
            Debug.Log("!! E / FileName_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL / file not exist");
        }

        return iVal;
    }

    /// <summary>
    /// Overwrites the small free-potion refill stamp with whatever int the caller passes.
    /// </summary>
    public static void Save_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL);
    }

    /// <summary>
    /// The fourth refill-stamp loader. On a missing entry it logs and yields -1, and it never
    /// writes a default.
    /// </summary>
    public static int Load_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE()
    {
        int iVal = -1;

        if (ES2.Exists(DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE))
        {
            iVal = ES2.Load<int>(DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE);
        }
        else
        {
            Debug.Log("!! E / FileName_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE / file not exist");
        }

        return iVal;
    }

    /// <summary>
    /// Stores the large free-potion refill stamp, the counterpart of the load above.
    /// </summary>
    public static void Save_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE(int info)
    {
        ES2.Save<int>(info, DefineKey.FileName_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE);
    }

    /// <summary>
    /// Builds the built-in level table and saves it as JSON. The rebuild runs when the stored map
    /// version is below BuildSet.map_ver or the MAP entry is missing. Otherwise the stored table is
    /// kept untouched, including any edits saved through Save_MAP. A rebuild replaces the whole
    /// table rather than merging into it, so changes made to the stored MAP are lost when the
    /// version is raised.
    /// </summary>
    public static void Init_MAP()
    {
        // Reads the version record without an existence check. Init_VERSION must already have
        // created it, or this load has nothing to read.
        VERSION tVersionInfo = Load_VERSION();
        // Either condition alone triggers the rebuild. Example: with a stored map counter of 5 and
        // BuildSet.map_ver at 6, the table is rebuilt even though it exists. With both at 6 it is
        // rebuilt only if FileName_MAP is absent. A stored counter above the build value skips the
        // rebuild while the entry exists.
        if (tVersionInfo.map < BuildSet.map_ver || !ES2.Exists(DefineKey.FileName_MAP))
        {
            // A fresh MAP with an empty dictionary. Entries are added one by one below and written
            // once at the end, so a failure partway through saves nothing.
            MAP tRefMapData = new MAP();
            tRefMapData.MAP_Dic = new Dictionary<string, MAP_ITEM>();
            
            // Level "1": fee "20", a 4 by 4 grid, type "u". The only list filled is blue_dia_list
            // ("16,9,4").
            MAP_ITEM mapData_0 = new MAP_ITEM();
            mapData_0.gid = "1";
            mapData_0.game_fee = "20";
            mapData_0.blue_bomb_list = string.Empty;
            mapData_0.pink_bomb_list = string.Empty;
            mapData_0.purple_bomb_list = string.Empty;
            mapData_0.blue_dia_list = "16,9,4";
            mapData_0.pink_dia_list = string.Empty;
            mapData_0.purple_dia_list = string.Empty;
            mapData_0.yellow_dia_list = string.Empty;
            // All values are stored as strings. An unused list is given as string.Empty, an unused
            // ratio as "0" or string.Empty. For this first level the only drop ratio set is coin at
            // 100.
            mapData_0.ratio_coin = "100";
            mapData_0.ratio_blue_candy = "0";
            mapData_0.ratio_blue_dia = "0";
            // row and column are strings like every other field. Here both are "4", while later
            // levels use values up to "10".
            mapData_0.row = "4";
            mapData_0.column = "4";
            mapData_0.type = "u";
            // Keyed by the item's own gid. Dictionary.Add throws on a duplicate key, so reusing a
            // gid anywhere below stops the rebuild before Save_MAP and leaves both the old table
            // and the old version in place.
            tRefMapData.MAP_Dic.Add(mapData_0.gid, mapData_0);
            
            // Level "2" assigns fewer fields than most entries: purple_bomb_list, the pink, purple
            // and yellow dia lists and most candy ratios are not set. They stay as new MAP_ITEM()
            // leaves them. Its drop ratios are coin "75" and blue dia "25".
            MAP_ITEM mapData_1 = new MAP_ITEM();
            mapData_1.gid = "2";
            mapData_1.game_fee = "40";
            mapData_1.blue_bomb_list = "1";
            mapData_1.pink_bomb_list = string.Empty;
            mapData_1.blue_dia_list = "24,22,16";
            mapData_1.ratio_coin = "75";
            mapData_1.ratio_blue_candy = string.Empty;
            mapData_1.ratio_blue_dia = "25";
            mapData_1.row = "4";
            // The first grid that is not square: row "4", column "6". Later entries also use 6 by
            // 10, 8 by 6 and 10 by 8.
            mapData_1.column = "6";
            mapData_1.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_1.gid, mapData_1);
            
            // Level "3" is the first with a pink_dia_list ("15,21,22,23,27") and the first to
            // assign the pink, purple and yellow candy and dia ratio fields, though here they are
            // empty. Its only non-empty ratios are coin "86" and blue dia "14".
            MAP_ITEM mapData_2 = new MAP_ITEM();
            mapData_2.gid = "3";
            mapData_2.game_fee = "60";
            mapData_2.blue_bomb_list = "3,10";
            mapData_2.pink_bomb_list = string.Empty;
            mapData_2.purple_bomb_list = string.Empty;
            mapData_2.blue_dia_list = string.Empty;
            mapData_2.pink_dia_list = "15,21,22,23,27";
            mapData_2.ratio_coin = "86";
            mapData_2.ratio_blue_candy = string.Empty;
            mapData_2.ratio_pink_candy = string.Empty;
            mapData_2.ratio_purple_candy = string.Empty;
            mapData_2.ratio_yellow_candy = string.Empty;
            mapData_2.ratio_blue_dia = "14";
            mapData_2.ratio_pink_dia = string.Empty;
            mapData_2.ratio_purple_dia = string.Empty;
            mapData_2.ratio_yellow_dia = string.Empty;
            mapData_2.row = "6";
            mapData_2.column = "6";
            mapData_2.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_2.gid, mapData_2);
            
            // Level "4" is the first with type "d" and the first with an 8 by 6 grid. It leaves
            // blue_dia_list unassigned and sets unused ratios to "0" rather than string.Empty.
            MAP_ITEM mapData_3 = new MAP_ITEM();
            mapData_3.gid = "4";
            mapData_3.game_fee = "80";
            mapData_3.blue_bomb_list = "2,11,20,29";            
            mapData_3.pink_bomb_list = string.Empty;
            mapData_3.purple_bomb_list = string.Empty;
            mapData_3.pink_dia_list = "47";            
            mapData_3.ratio_coin = "82";
            mapData_3.ratio_blue_candy = "0";
            mapData_3.ratio_pink_candy = "0";
            mapData_3.ratio_purple_candy = "0";
            mapData_3.ratio_yellow_candy = "0";
            mapData_3.ratio_blue_dia = string.Empty;
            mapData_3.ratio_pink_dia = "18";
            mapData_3.ratio_purple_dia = "0";
            mapData_3.ratio_yellow_dia = "0";
            mapData_3.row = "8";
            mapData_3.column = "6";
            mapData_3.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_3.gid, mapData_3);
            
            // Level "5" is the first to fill pink_bomb_list ("3,30,35") and the first 8 by 8 grid.
            // It sets three non-zero ratios: coin "91", blue candy "10" and blue dia "3".
            MAP_ITEM mapData_4 = new MAP_ITEM();
            mapData_4.gid = "5";
            mapData_4.game_fee = "100";
            mapData_4.blue_bomb_list = "14,19";
            mapData_4.pink_bomb_list = "3,30,35";
            mapData_4.purple_bomb_list = string.Empty;
            mapData_4.blue_dia_list = "60,55,50,45";
            mapData_4.ratio_coin = "91";
            mapData_4.ratio_blue_candy = "10";
            mapData_4.ratio_pink_candy = "0";
            mapData_4.ratio_purple_candy = "0";
            mapData_4.ratio_yellow_candy = "0";
            mapData_4.ratio_blue_dia = "3";
            mapData_4.ratio_pink_dia = "0";
            mapData_4.ratio_purple_dia = "0";
            mapData_4.ratio_yellow_dia = "0";
            mapData_4.row = "8";
            mapData_4.column = "8";
            mapData_4.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_4.gid, mapData_4);
            
            // Level "6" introduces type "l". Its fee, "110", breaks the step of 20 that levels "1"
            // to "5" follow (20, 40, 60, 80, 100); from here the fee rises by 10 each level up to
            // "150".
            MAP_ITEM mapData_5 = new MAP_ITEM();
            mapData_5.gid = "6";
            mapData_5.game_fee = "110";
            mapData_5.blue_bomb_list = "20,30";
            mapData_5.pink_bomb_list = "6,12";
            mapData_5.purple_bomb_list = string.Empty;
            mapData_5.blue_dia_list = "60,52";
            mapData_5.ratio_coin = "83";
            mapData_5.ratio_blue_candy = "12";
            mapData_5.ratio_pink_candy = "0";
            mapData_5.ratio_purple_candy = "0";
            mapData_5.ratio_yellow_candy = "0";
            mapData_5.ratio_blue_dia = "5";
            mapData_5.ratio_pink_dia = "0";
            mapData_5.ratio_purple_dia = "0";
            mapData_5.ratio_yellow_dia = "0";
            mapData_5.row = "8";
            mapData_5.column = "8";
            mapData_5.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_5.gid, mapData_5);
            
            // Level "7" is the first of four entries, gids "7" to "10", that assign no dia list at
            // all. Only the bomb lists and the ratio fields carry data.
            MAP_ITEM mapData_6 = new MAP_ITEM();
            mapData_6.gid = "7";
            mapData_6.game_fee = "120";
            mapData_6.blue_bomb_list = "9,15";
            mapData_6.pink_bomb_list = "21,27,33";
            mapData_6.purple_bomb_list = string.Empty;
            mapData_6.ratio_coin = "86";
            mapData_6.ratio_blue_candy = "0";
            mapData_6.ratio_pink_candy = "6";
            mapData_6.ratio_purple_candy = "0";
            mapData_6.ratio_yellow_candy = "0";
            mapData_6.ratio_blue_dia = "0";
            mapData_6.ratio_pink_dia = "8";
            mapData_6.ratio_purple_dia = "0";
            mapData_6.ratio_yellow_dia = "0";
            mapData_6.row = "10";
            mapData_6.column = "6";
            mapData_6.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_6.gid, mapData_6);
            
            // Level "8" introduces type "r" on a 6 by 10 grid.
            MAP_ITEM mapData_7 = new MAP_ITEM();
            mapData_7.gid = "8";
            mapData_7.game_fee = "130";
            mapData_7.blue_bomb_list = "17,21";
            mapData_7.pink_bomb_list = "3,9,27";
            mapData_7.purple_bomb_list = string.Empty;
            mapData_7.ratio_coin = "83";
            mapData_7.ratio_blue_candy = "0";
            mapData_7.ratio_pink_candy = "8";
            mapData_7.ratio_purple_candy = "0";
            mapData_7.ratio_yellow_candy = "0";
            mapData_7.ratio_blue_dia = "9";
            mapData_7.ratio_pink_dia = "0";
            mapData_7.ratio_purple_dia = "0";
            mapData_7.ratio_yellow_dia = "0";
            mapData_7.row = "6";
            mapData_7.column = "10";
            mapData_7.type = "r";
            tRefMapData.MAP_Dic.Add(mapData_7.gid, mapData_7);
            
            // Level "9" is the first non-zero purple dia ratio ("10"). It leaves the blue and pink
            // dia ratios as string.Empty instead of "0".
            MAP_ITEM mapData_8 = new MAP_ITEM();
            mapData_8.gid = "9";
            mapData_8.game_fee = "140";
            mapData_8.blue_bomb_list = "29,37,45";
            mapData_8.pink_bomb_list = "13,21";
            mapData_8.purple_bomb_list = string.Empty;
            mapData_8.ratio_coin = "85";
            mapData_8.ratio_blue_candy = "5";
            mapData_8.ratio_pink_candy = "0";
            mapData_8.ratio_purple_candy = "0";
            mapData_8.ratio_yellow_candy = "0";
            mapData_8.ratio_blue_dia = string.Empty;
            mapData_8.ratio_pink_dia = string.Empty;
            mapData_8.ratio_purple_dia = "10";
            mapData_8.ratio_yellow_dia = "0";
            mapData_8.row = "10";
            mapData_8.column = "8";
            mapData_8.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_8.gid, mapData_8);

            // Level "10" is the first named layout type, "vortex10x10". Its row and column, both
            // "10", match the size in the name, as they do for the later named types. Its fee,
            // "150", ends the step of 10.
            MAP_ITEM mapData_9 = new MAP_ITEM();
            mapData_9.gid = "10";
            mapData_9.game_fee = "150";
            mapData_9.blue_bomb_list = "44,51,58";
            mapData_9.pink_bomb_list = "1,10,19,28,36";
            mapData_9.purple_bomb_list = string.Empty;
            mapData_9.ratio_coin = "85";
            mapData_9.ratio_blue_candy = "2";
            mapData_9.ratio_pink_candy = "2";
            mapData_9.ratio_purple_candy = "0";
            mapData_9.ratio_yellow_candy = "0";
            mapData_9.ratio_blue_dia = "5";
            mapData_9.ratio_pink_dia = "4";
            mapData_9.ratio_purple_dia = "2";
            mapData_9.ratio_yellow_dia = "0";
            mapData_9.row = "10";
            mapData_9.column = "10";
            mapData_9.type = "vortex10x10";
            tRefMapData.MAP_Dic.Add(mapData_9.gid, mapData_9);

            // Level "11" is the first to assign shield_list ("10,19,24") and the first with a
            // non-empty purple_dia_list. From here the fee rises by 5 per level: 155, 160, 165 and
            // so on up to "500" at level "80".
            MAP_ITEM mapData_10 = new MAP_ITEM();
            mapData_10.gid = "11";
            mapData_10.game_fee = "155";
            mapData_10.blue_bomb_list = "6,9,12";
            mapData_10.pink_bomb_list = "15,18,21";
            mapData_10.purple_bomb_list = string.Empty;
            mapData_10.shield_list = "10,19,24";
            mapData_10.blue_dia_list = string.Empty;
            mapData_10.pink_dia_list = string.Empty;
            mapData_10.purple_dia_list = "4,28";
            mapData_10.yellow_dia_list = string.Empty;
            mapData_10.ratio_coin = "70";
            mapData_10.ratio_blue_candy = string.Empty;
            mapData_10.ratio_pink_candy = string.Empty;
            mapData_10.ratio_purple_candy = string.Empty;
            mapData_10.ratio_yellow_candy = string.Empty;
            mapData_10.ratio_blue_dia = string.Empty;
            mapData_10.ratio_pink_dia = string.Empty;
            mapData_10.ratio_purple_dia = "30";
            mapData_10.ratio_yellow_dia = string.Empty;
            mapData_10.row = "6";
            mapData_10.column = "6";
            mapData_10.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_10.gid, mapData_10);
            
            // Level "12" is the first with a purple_bomb_list. Its pink_dia_list "30,29" is in
            // descending order; the lists are plain strings, so each keeps the order written here.
            MAP_ITEM mapData_11 = new MAP_ITEM();
            mapData_11.gid = "12";
            mapData_11.game_fee = "160";
            mapData_11.blue_bomb_list = string.Empty;
            mapData_11.pink_bomb_list = string.Empty;
            mapData_11.purple_bomb_list = "8,11,20,23";
            mapData_11.shield_list = "12,24";
            mapData_11.blue_dia_list = string.Empty;
            mapData_11.pink_dia_list = "30,29";
            mapData_11.purple_dia_list = string.Empty;
            mapData_11.yellow_dia_list = string.Empty;
            mapData_11.ratio_coin = "80";
            mapData_11.ratio_blue_candy = string.Empty;
            mapData_11.ratio_pink_candy = "10";
            mapData_11.ratio_purple_candy = string.Empty;
            mapData_11.ratio_yellow_candy = string.Empty;
            mapData_11.ratio_blue_dia = string.Empty;
            mapData_11.ratio_pink_dia = "10";
            mapData_11.ratio_purple_dia = string.Empty;
            mapData_11.ratio_yellow_dia = string.Empty;
            mapData_11.row = "6";
            mapData_11.column = "8";
            mapData_11.type = "r";
            tRefMapData.MAP_Dic.Add(mapData_11.gid, mapData_11);

            // Level "13": fee "165", pink and purple bombs, one shield ("24"), an 8 by 6 grid of
            // type "l". Its ratios are coin "80", purple candy "7" and pink dia "13".
            MAP_ITEM mapData_12 = new MAP_ITEM();
            mapData_12.gid = "13";
            mapData_12.game_fee = "165";
            mapData_12.blue_bomb_list = string.Empty;
            mapData_12.pink_bomb_list = "3,19";
            mapData_12.purple_bomb_list = "6,22";
            mapData_12.shield_list = "24";
            mapData_12.blue_dia_list = string.Empty;
            mapData_12.pink_dia_list = "35,34";
            mapData_12.purple_dia_list = string.Empty;
            mapData_12.yellow_dia_list = string.Empty;
            mapData_12.ratio_coin = "80";
            mapData_12.ratio_blue_candy = string.Empty;
            mapData_12.ratio_pink_candy = string.Empty;
            mapData_12.ratio_purple_candy = "7";
            mapData_12.ratio_yellow_candy = string.Empty;
            mapData_12.ratio_blue_dia = string.Empty;
            mapData_12.ratio_pink_dia = "13";
            mapData_12.ratio_purple_dia = string.Empty;
            mapData_12.ratio_yellow_dia = string.Empty;
            mapData_12.row = "8";
            mapData_12.column = "6";
            mapData_12.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_12.gid, mapData_12);
            
            // Levels "14" and "15" share every field except gid, game_fee and blue_bomb_list. Both
            // are 8 by 8 type "u" with ratios coin "75", purple candy "5" and blue dia "20".
            MAP_ITEM mapData_13 = new MAP_ITEM();
            mapData_13.gid = "14";
            mapData_13.game_fee = "170";            
            mapData_13.blue_bomb_list = "20,28,30,36";
            mapData_13.pink_bomb_list = string.Empty;
            mapData_13.purple_bomb_list = string.Empty;
            mapData_13.blue_dia_list = string.Empty;
            mapData_13.pink_dia_list = string.Empty;
            mapData_13.purple_dia_list = string.Empty;
            mapData_13.yellow_dia_list = string.Empty;
            mapData_13.ratio_coin = "75";
            mapData_13.ratio_blue_candy = string.Empty;
            mapData_13.ratio_pink_candy = string.Empty;
            mapData_13.ratio_purple_candy = "5";
            mapData_13.ratio_yellow_candy = string.Empty;
            mapData_13.ratio_blue_dia = "20";
            mapData_13.ratio_pink_dia = string.Empty;
            mapData_13.ratio_purple_dia = string.Empty;
            mapData_13.ratio_yellow_dia = string.Empty;
            mapData_13.row = "8";
            mapData_13.column = "8";
            mapData_13.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_13.gid, mapData_13);

            MAP_ITEM mapData_14 = new MAP_ITEM();
            mapData_14.gid = "15";
            mapData_14.game_fee = "175";
            mapData_14.blue_bomb_list = "17,24,41,48";
            mapData_14.pink_bomb_list = string.Empty;
            mapData_14.purple_bomb_list = string.Empty;
            mapData_14.blue_dia_list = string.Empty;
            mapData_14.pink_dia_list = string.Empty;
            mapData_14.purple_dia_list = string.Empty;
            mapData_14.yellow_dia_list = string.Empty;
            mapData_14.ratio_coin = "75";
            mapData_14.ratio_blue_candy = string.Empty;
            mapData_14.ratio_pink_candy = string.Empty;
            mapData_14.ratio_purple_candy = "5";
            mapData_14.ratio_yellow_candy = string.Empty;
            mapData_14.ratio_blue_dia = "20";
            mapData_14.ratio_pink_dia = string.Empty;
            mapData_14.ratio_purple_dia = string.Empty;
            mapData_14.ratio_yellow_dia = string.Empty;
            mapData_14.row = "8";
            mapData_14.column = "8";
            mapData_14.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_14.gid, mapData_14);

            // Level "16": blue and pink bombs, two shields and a 10 by 8 grid. It assigns
            // shield_list before purple_bomb_list; assignment order does not matter because each
            // line sets an independent field.
            MAP_ITEM mapData_15 = new MAP_ITEM();
            mapData_15.gid = "16";
            mapData_15.game_fee = "180";
            mapData_15.blue_bomb_list = "5,9";
            mapData_15.pink_bomb_list = "16,20";
            mapData_15.shield_list = "28,40";
            mapData_15.purple_bomb_list = string.Empty;
            mapData_15.blue_dia_list = string.Empty;
            mapData_15.pink_dia_list = string.Empty;
            mapData_15.purple_dia_list = string.Empty;
            mapData_15.yellow_dia_list = string.Empty;
            mapData_15.ratio_coin = "80";
            mapData_15.ratio_blue_candy = string.Empty;
            mapData_15.ratio_pink_candy = "5";
            mapData_15.ratio_purple_candy = string.Empty;
            mapData_15.ratio_yellow_candy = string.Empty;
            mapData_15.ratio_blue_dia = string.Empty;
            mapData_15.ratio_pink_dia = "15";
            mapData_15.ratio_purple_dia = string.Empty;
            mapData_15.ratio_yellow_dia = string.Empty;
            mapData_15.row = "10";
            mapData_15.column = "8";
            mapData_15.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_15.gid, mapData_15);

            // Level "17" has five pink bombs and three shields on an 8 by 10 grid of type "l". Its
            // non-empty ratios are coin "87", purple candy "5" and pink dia "8".
            MAP_ITEM mapData_16 = new MAP_ITEM();
            mapData_16.gid = "17";
            mapData_16.game_fee = "185";
            mapData_16.blue_bomb_list = string.Empty;
            mapData_16.pink_bomb_list = "3,9,16,24,32";
            mapData_16.purple_bomb_list = string.Empty;
            mapData_16.shield_list = "17,25,33";
            mapData_16.blue_dia_list = string.Empty;
            mapData_16.pink_dia_list = string.Empty;
            mapData_16.purple_dia_list = string.Empty;
            mapData_16.yellow_dia_list = string.Empty;
            mapData_16.ratio_coin = "87";
            mapData_16.ratio_blue_candy = string.Empty;
            mapData_16.ratio_pink_candy = string.Empty;
            mapData_16.ratio_purple_candy = "5";
            mapData_16.ratio_yellow_candy = string.Empty;
            mapData_16.ratio_blue_dia = string.Empty;
            mapData_16.ratio_pink_dia = "8";
            mapData_16.ratio_purple_dia = string.Empty;
            mapData_16.ratio_yellow_dia = string.Empty;
            mapData_16.row = "8";
            mapData_16.column = "10";
            mapData_16.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_16.gid, mapData_16);

            // Level "18": one blue bomb, two purple bombs and three shields on 8 by 8, type "l".
            // Ratios are coin "83", purple candy "5" and purple dia "12".
            MAP_ITEM mapData_17 = new MAP_ITEM();
            mapData_17.gid = "18";
            mapData_17.game_fee = "190";
            mapData_17.blue_bomb_list = "12";
            mapData_17.pink_bomb_list = string.Empty;
            mapData_17.purple_bomb_list = "6,20";
            mapData_17.shield_list = "27,37,45";
            mapData_17.blue_dia_list = string.Empty;
            mapData_17.pink_dia_list = string.Empty;
            mapData_17.purple_dia_list = string.Empty;
            mapData_17.yellow_dia_list = string.Empty;
            mapData_17.ratio_coin = "83";
            mapData_17.ratio_blue_candy = string.Empty;
            mapData_17.ratio_pink_candy = string.Empty;
            mapData_17.ratio_purple_candy = "5";
            mapData_17.ratio_yellow_candy = string.Empty;
            mapData_17.ratio_blue_dia = string.Empty;
            mapData_17.ratio_pink_dia = string.Empty;
            mapData_17.ratio_purple_dia = "12";
            mapData_17.ratio_yellow_dia = string.Empty;
            mapData_17.row = "8";
            mapData_17.column = "8";
            mapData_17.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_17.gid, mapData_17);

            // Level "19" sets five non-empty drop ratios: coin "79", blue and pink candy "5" each,
            // blue dia "5", and pink and purple dia "3" each.
            MAP_ITEM mapData_18 = new MAP_ITEM();
            mapData_18.gid = "19";
            mapData_18.game_fee = "195";
            mapData_18.blue_bomb_list = string.Empty;
            mapData_18.pink_bomb_list = "8,24,40";
            mapData_18.purple_bomb_list = "1,16,32";
            mapData_18.shield_list = "33,41";
            mapData_18.blue_dia_list = string.Empty;
            mapData_18.pink_dia_list = string.Empty;
            mapData_18.purple_dia_list = string.Empty;
            mapData_18.yellow_dia_list = string.Empty;
            mapData_18.ratio_coin = "79";
            mapData_18.ratio_blue_candy = "5";
            mapData_18.ratio_pink_candy = "5";
            mapData_18.ratio_purple_candy = string.Empty;
            mapData_18.ratio_yellow_candy = string.Empty;
            mapData_18.ratio_blue_dia = "5";
            mapData_18.ratio_pink_dia = "3";
            mapData_18.ratio_purple_dia = "3";
            mapData_18.ratio_yellow_dia = string.Empty;
            mapData_18.row = "8";
            mapData_18.column = "10";
            mapData_18.type = "r";
            tRefMapData.MAP_Dic.Add(mapData_18.gid, mapData_18);
            
            // Level "20" uses the named type "diagonal10x10" on a 10 by 10 grid and fills all
            // three bomb lists plus four shields. Its fee is "200".
            MAP_ITEM mapData_19 = new MAP_ITEM();
            mapData_19.gid = "20";
            mapData_19.game_fee = "200";
            mapData_19.blue_bomb_list = "13,21,43";
            mapData_19.pink_bomb_list = "31,57";
            mapData_19.purple_bomb_list = "73,91";
            mapData_19.shield_list = "17,25,37,49";
            mapData_19.blue_dia_list = string.Empty;
            mapData_19.pink_dia_list = string.Empty;
            mapData_19.purple_dia_list = string.Empty;
            mapData_19.yellow_dia_list = string.Empty;
            mapData_19.ratio_coin = "76";
            mapData_19.ratio_blue_candy = string.Empty;
            mapData_19.ratio_pink_candy = string.Empty;
            mapData_19.ratio_purple_candy = string.Empty;
            mapData_19.ratio_yellow_candy = string.Empty;
            mapData_19.ratio_blue_dia = "19";
            mapData_19.ratio_pink_dia = "5";
            mapData_19.ratio_purple_dia = string.Empty;
            mapData_19.ratio_yellow_dia = string.Empty;
            mapData_19.row = "10";
            mapData_19.column = "10";
            mapData_19.type = "diagonal10x10";
            tRefMapData.MAP_Dic.Add(mapData_19.gid, mapData_19);
            
            // Level "21" is the first to assign random_list ("10"). Its ratio_coin of "65" is the
            // lowest up to this point, with yellow dia "35" making up the other non-empty ratio.
            MAP_ITEM mapData_20 = new MAP_ITEM();
            mapData_20.gid = "21";
            mapData_20.game_fee = "205";
            mapData_20.blue_bomb_list = "3,9,11,15";
            mapData_20.pink_bomb_list = string.Empty;
            mapData_20.purple_bomb_list = string.Empty;
            mapData_20.random_list = "10";
            mapData_20.blue_dia_list = string.Empty;
            mapData_20.pink_dia_list = string.Empty;
            mapData_20.purple_dia_list = string.Empty;
            mapData_20.yellow_dia_list = string.Empty;
            mapData_20.ratio_coin = "65";
            mapData_20.ratio_blue_candy = string.Empty;
            mapData_20.ratio_pink_candy = string.Empty;
            mapData_20.ratio_purple_candy = string.Empty;
            mapData_20.ratio_yellow_candy = string.Empty;
            mapData_20.ratio_blue_dia = string.Empty;
            mapData_20.ratio_pink_dia = string.Empty;
            mapData_20.ratio_purple_dia = string.Empty;
            mapData_20.ratio_yellow_dia = "35";
            mapData_20.row = "6";
            mapData_20.column = "6";
            mapData_20.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_20.gid, mapData_20);
            
            // Level "22": three blue bombs, two random entries and one shield on a 6 by 8 grid. It
            // drops only coin "75" and yellow dia "25".
            MAP_ITEM mapData_21 = new MAP_ITEM();
            mapData_21.gid = "22";
            mapData_21.game_fee = "210";
            mapData_21.blue_bomb_list = "6,18,30";
            mapData_21.pink_bomb_list = string.Empty;
            mapData_21.purple_bomb_list = string.Empty;
            mapData_21.random_list = "12,24";
            mapData_21.shield_list = "36";
            mapData_21.blue_dia_list = string.Empty;
            mapData_21.pink_dia_list = string.Empty;
            mapData_21.purple_dia_list = string.Empty;
            mapData_21.yellow_dia_list = string.Empty;
            mapData_21.ratio_coin = "75";
            mapData_21.ratio_blue_candy = string.Empty;
            mapData_21.ratio_pink_candy = string.Empty;
            mapData_21.ratio_purple_candy = string.Empty;
            mapData_21.ratio_yellow_candy = string.Empty;
            mapData_21.ratio_blue_dia = string.Empty;
            mapData_21.ratio_pink_dia = string.Empty;
            mapData_21.ratio_purple_dia = string.Empty;
            mapData_21.ratio_yellow_dia = "25";
            mapData_21.row = "6";
            mapData_21.column = "8";
            mapData_21.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_21.gid, mapData_21);
            
            // Level "23" has one entry in each bomb colour list except blue, which has two. Its
            // random_list ("12,48") and shield_list ("42") are both set.
            MAP_ITEM mapData_22 = new MAP_ITEM();
            mapData_22.gid = "23";
            mapData_22.game_fee = "215";
            mapData_22.blue_bomb_list = "24,36";
            mapData_22.pink_bomb_list = "6";
            mapData_22.purple_bomb_list = "18";
            mapData_22.random_list = "12,48";
            mapData_22.shield_list = "42";
            mapData_22.blue_dia_list = string.Empty;
            mapData_22.pink_dia_list = string.Empty;
            mapData_22.purple_dia_list = string.Empty;
            mapData_22.yellow_dia_list = string.Empty;
            mapData_22.ratio_coin = "80";
            mapData_22.ratio_blue_candy = string.Empty;
            mapData_22.ratio_pink_candy = string.Empty;
            mapData_22.ratio_purple_candy = string.Empty;
            mapData_22.ratio_yellow_candy = string.Empty;
            mapData_22.ratio_blue_dia = string.Empty;
            mapData_22.ratio_pink_dia = string.Empty;
            mapData_22.ratio_purple_dia = string.Empty;
            mapData_22.ratio_yellow_dia = "20";
            mapData_22.row = "6";
            mapData_22.column = "10";
            mapData_22.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_22.gid, mapData_22);
            
            // Level "24" has the longest blue_bomb_list so far, eight values, plus three random
            // entries on an 8 by 10 grid of type "l".
            MAP_ITEM mapData_23 = new MAP_ITEM();
            mapData_23.gid = "24";
            mapData_23.game_fee = "220";
            mapData_23.blue_bomb_list = "21,27,29,35,37,43,45,53";
            mapData_23.pink_bomb_list = string.Empty;
            mapData_23.purple_bomb_list = string.Empty;
            mapData_23.random_list = "28,36,44";
            mapData_23.blue_dia_list = string.Empty;
            mapData_23.pink_dia_list = string.Empty;
            mapData_23.purple_dia_list = string.Empty;
            mapData_23.yellow_dia_list = string.Empty;
            mapData_23.ratio_coin = "82";
            mapData_23.ratio_blue_candy = string.Empty;
            mapData_23.ratio_pink_candy = string.Empty;
            mapData_23.ratio_purple_candy = string.Empty;
            mapData_23.ratio_yellow_candy = string.Empty;
            mapData_23.ratio_blue_dia = string.Empty;
            mapData_23.ratio_pink_dia = string.Empty;
            mapData_23.ratio_purple_dia = "18";
            mapData_23.ratio_yellow_dia = string.Empty;
            mapData_23.row = "8";
            mapData_23.column = "10";
            mapData_23.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_23.gid, mapData_23);
            
            // Level "25" gives each bomb colour exactly two values. It is the first non-empty
            // yellow candy ratio ("7"), next to yellow dia "5" and coin "88".
            MAP_ITEM mapData_24 = new MAP_ITEM();
            mapData_24.gid = "25";
            mapData_24.game_fee = "225";
            mapData_24.blue_bomb_list = "6,24";
            mapData_24.pink_bomb_list = "12,30";
            mapData_24.purple_bomb_list = "18,36";
            mapData_24.blue_dia_list = string.Empty;
            mapData_24.pink_dia_list = string.Empty;
            mapData_24.purple_dia_list = string.Empty;
            mapData_24.yellow_dia_list = string.Empty;
            mapData_24.ratio_coin = "88";
            mapData_24.ratio_blue_candy = string.Empty;
            mapData_24.ratio_pink_candy = string.Empty;
            mapData_24.ratio_purple_candy = string.Empty;
            mapData_24.ratio_yellow_candy = "7";
            mapData_24.ratio_blue_dia = string.Empty;
            mapData_24.ratio_pink_dia = string.Empty;
            mapData_24.ratio_purple_dia = string.Empty;
            mapData_24.ratio_yellow_dia = "5";
            mapData_24.row = "10";
            mapData_24.column = "6";
            mapData_24.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_24.gid, mapData_24);
            
            // Level "26" fills both bomb lists and two dia lists, the pink one with eight values,
            // on a 10 by 8 grid.
            MAP_ITEM mapData_25 = new MAP_ITEM();
            mapData_25.gid = "26";
            mapData_25.game_fee = "230";
            mapData_25.blue_bomb_list = "9,16";
            mapData_25.pink_bomb_list = "28,36,38,44";
            mapData_25.purple_bomb_list = string.Empty;
            mapData_25.shield_list = "12,60";
            mapData_25.blue_dia_list = "37";
            mapData_25.pink_dia_list = "21,27,29,35,39,43,45,53";
            mapData_25.purple_dia_list = string.Empty;
            mapData_25.yellow_dia_list = string.Empty;
            mapData_25.ratio_coin = "84";
            mapData_25.ratio_blue_candy = string.Empty;
            mapData_25.ratio_pink_candy = string.Empty;
            mapData_25.ratio_purple_candy = string.Empty;
            mapData_25.ratio_yellow_candy = "5";
            mapData_25.ratio_blue_dia = string.Empty;
            mapData_25.ratio_pink_dia = string.Empty;
            mapData_25.ratio_purple_dia = string.Empty;
            mapData_25.ratio_yellow_dia = string.Empty;
            mapData_25.row = "10";
            mapData_25.column = "8";
            mapData_25.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_25.gid, mapData_25);
            
            // Level "27" is the first to assign blue_chup_list ("80,90"). It also sets two shields
            // and a 10 by 10 grid of type "u".
            MAP_ITEM mapData_26 = new MAP_ITEM();
            mapData_26.gid = "27";
            mapData_26.game_fee = "235";
            mapData_26.blue_bomb_list = "2,28";
            mapData_26.pink_bomb_list = "18,31";
            mapData_26.purple_bomb_list = string.Empty;
            mapData_26.blue_chup_list = "80,90";
            mapData_26.shield_list = "60,70";
            mapData_26.blue_dia_list = string.Empty;
            mapData_26.pink_dia_list = string.Empty;
            mapData_26.purple_dia_list = string.Empty;
            mapData_26.yellow_dia_list = string.Empty;
            mapData_26.ratio_coin = "89";
            mapData_26.ratio_blue_candy = string.Empty;
            mapData_26.ratio_pink_candy = string.Empty;
            mapData_26.ratio_purple_candy = "5";
            mapData_26.ratio_yellow_candy = string.Empty;
            mapData_26.ratio_blue_dia = string.Empty;
            mapData_26.ratio_pink_dia = string.Empty;
            mapData_26.ratio_purple_dia = "6";
            mapData_26.ratio_yellow_dia = string.Empty;
            mapData_26.row = "10";
            mapData_26.column = "10";
            mapData_26.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_26.gid, mapData_26);

            // Level "28" combines blue_chup_list, shield_list and random_list in one entry for the
            // first time, on a 8 by 10 grid of type "d".
            MAP_ITEM mapData_27 = new MAP_ITEM();
            mapData_27.gid = "28";
            mapData_27.game_fee = "240";
            mapData_27.blue_bomb_list = string.Empty;
            mapData_27.pink_bomb_list = "2,6";
            mapData_27.purple_bomb_list = "14,18";
            mapData_27.blue_chup_list = "60";
            mapData_27.shield_list = "50";
            mapData_27.random_list = "30,40";
            mapData_27.blue_dia_list = string.Empty;
            mapData_27.pink_dia_list = string.Empty;
            mapData_27.purple_dia_list = string.Empty;
            mapData_27.yellow_dia_list = string.Empty;
            mapData_27.ratio_coin = "80";
            mapData_27.ratio_blue_candy = "10";
            mapData_27.ratio_pink_candy = string.Empty;
            mapData_27.ratio_purple_candy = string.Empty;
            mapData_27.ratio_yellow_candy = string.Empty;
            mapData_27.ratio_blue_dia = string.Empty;
            mapData_27.ratio_pink_dia = string.Empty;
            mapData_27.ratio_purple_dia = string.Empty;
            mapData_27.ratio_yellow_dia = "10";
            mapData_27.row = "8";
            mapData_27.column = "10";
            mapData_27.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_27.gid, mapData_27);

            // Level "29" sets all three bomb colours plus chup, shield and random lists. It has
            // three non-empty dia and candy ratios of "5" each besides coin "85".
            MAP_ITEM mapData_28 = new MAP_ITEM();
            mapData_28.gid = "29";
            mapData_28.game_fee = "245";
            mapData_28.blue_bomb_list = "24,28";
            mapData_28.pink_bomb_list = "14,18";
            mapData_28.purple_bomb_list = "2,6";
            mapData_28.blue_chup_list = "48";
            mapData_28.shield_list = "16";
            mapData_28.random_list = "20,40";
            mapData_28.blue_dia_list = string.Empty;
            mapData_28.pink_dia_list = string.Empty;
            mapData_28.purple_dia_list = string.Empty;
            mapData_28.yellow_dia_list = string.Empty;
            mapData_28.ratio_coin = "85";
            mapData_28.ratio_blue_candy = string.Empty;
            mapData_28.ratio_pink_candy = string.Empty;
            mapData_28.ratio_purple_candy = "5";
            mapData_28.ratio_yellow_candy = string.Empty;
            mapData_28.ratio_blue_dia = string.Empty;
            mapData_28.ratio_pink_dia = "5";
            mapData_28.ratio_purple_dia = "5";
            mapData_28.ratio_yellow_dia = string.Empty;
            mapData_28.row = "10";
            mapData_28.column = "8";
            mapData_28.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_28.gid, mapData_28);
            
            // Level "30", type "tsunami10x10", assigns a non-empty value to seven of the eight
            // candy and dia ratios; only ratio_yellow_candy stays empty. Its shield_list
            // "55,45,35,25" is in descending order.
            MAP_ITEM mapData_29 = new MAP_ITEM();
            mapData_29.gid = "30";
            mapData_29.game_fee = "250";
            mapData_29.blue_bomb_list = "21,41";
            mapData_29.pink_bomb_list = "60,80";
            mapData_29.purple_bomb_list = "10";
            mapData_29.blue_chup_list = "50,40,30";
            mapData_29.shield_list = "55,45,35,25";
            mapData_29.blue_dia_list = string.Empty;
            mapData_29.pink_dia_list = string.Empty;
            mapData_29.purple_dia_list = string.Empty;
            mapData_29.yellow_dia_list = string.Empty;
            mapData_29.ratio_coin = "79";
            mapData_29.ratio_blue_candy = "1";
            mapData_29.ratio_pink_candy = "1";
            mapData_29.ratio_purple_candy = "1";
            mapData_29.ratio_yellow_candy = string.Empty;
            mapData_29.ratio_blue_dia = "2";
            mapData_29.ratio_pink_dia = "4";
            mapData_29.ratio_purple_dia = "5";
            mapData_29.ratio_yellow_dia = "6";
            mapData_29.row = "10";
            mapData_29.column = "10";
            mapData_29.type = "tsunami10x10";
            tRefMapData.MAP_Dic.Add(mapData_29.gid, mapData_29);
            
            // Level "31" is the first to assign shuffle_list ("10"). Its random_list holds seven
            // values on a 6 by 6 grid.
            MAP_ITEM mapData_30 = new MAP_ITEM();
            mapData_30.gid = "31";
            mapData_30.game_fee = "255";
            mapData_30.blue_bomb_list = "5,9";
            mapData_30.pink_bomb_list = "11,19";
            mapData_30.purple_bomb_list = "15,17";
            mapData_30.blue_chup_list = string.Empty;
            mapData_30.shield_list = "20";
            mapData_30.random_list = "6,7,8,12,13,14,18";
            mapData_30.shuffle_list = "10";
            mapData_30.blue_dia_list = string.Empty;
            mapData_30.pink_dia_list = string.Empty;
            mapData_30.purple_dia_list = string.Empty;
            mapData_30.yellow_dia_list = string.Empty;
            mapData_30.ratio_coin = "80";
            mapData_30.ratio_blue_candy = string.Empty;
            mapData_30.ratio_pink_candy = string.Empty;
            mapData_30.ratio_purple_candy = string.Empty;
            mapData_30.ratio_yellow_candy = string.Empty;
            mapData_30.ratio_blue_dia = string.Empty;
            mapData_30.ratio_pink_dia = string.Empty;
            mapData_30.ratio_purple_dia = "10";
            mapData_30.ratio_yellow_dia = "10";
            mapData_30.row = "6";
            mapData_30.column = "6";
            mapData_30.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_30.gid, mapData_30);
            
            // Level "32": one value in each bomb list and in blue_chup_list, three random entries
            // and two shuffle entries on an 8 by 8 grid.
            MAP_ITEM mapData_31 = new MAP_ITEM();
            mapData_31.gid = "32";
            mapData_31.game_fee = "260";
            mapData_31.blue_bomb_list = "14";
            mapData_31.pink_bomb_list = "8";
            mapData_31.purple_bomb_list = "26";
            mapData_31.blue_chup_list = "40";
            mapData_31.shield_list = "24";
            mapData_31.random_list = "6,18,41";
            mapData_31.shuffle_list = "22,32";
            mapData_31.blue_dia_list = string.Empty;
            mapData_31.pink_dia_list = string.Empty;
            mapData_31.purple_dia_list = string.Empty;
            mapData_31.yellow_dia_list = string.Empty;
            mapData_31.ratio_coin = "80";
            mapData_31.ratio_blue_candy = string.Empty;
            mapData_31.ratio_pink_candy = string.Empty;
            mapData_31.ratio_purple_candy = string.Empty;
            mapData_31.ratio_yellow_candy = string.Empty;
            mapData_31.ratio_blue_dia = string.Empty;
            mapData_31.ratio_pink_dia = string.Empty;
            mapData_31.ratio_purple_dia = string.Empty;
            mapData_31.ratio_yellow_dia = "20";
            mapData_31.row = "8";
            mapData_31.column = "8";
            mapData_31.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_31.gid, mapData_31);
            
            // Level "33" carries the longest pink_dia_list so far, 22 values, alongside four
            // purple bombs. Its ratios are coin "91" and blue candy "9".
            MAP_ITEM mapData_32 = new MAP_ITEM();
            mapData_32.gid = "33";
            mapData_32.game_fee = "265";
            mapData_32.blue_bomb_list = string.Empty;
            mapData_32.pink_bomb_list = string.Empty;
            mapData_32.purple_bomb_list = "19,39,59,79";
            mapData_32.blue_chup_list = string.Empty;
            mapData_32.shield_list = "42";
            mapData_32.random_list = string.Empty;
            mapData_32.shuffle_list = "22,62";
            mapData_32.blue_dia_list = string.Empty;
            mapData_32.pink_dia_list = "13,14,15,16,17,24,26,28,33,35,37,53,54,55,56,57,64,66,68,73,75,77";
            mapData_32.purple_dia_list = string.Empty;
            mapData_32.yellow_dia_list = string.Empty;
            mapData_32.ratio_coin = "91";
            mapData_32.ratio_blue_candy = "9";
            mapData_32.ratio_pink_candy = string.Empty;
            mapData_32.ratio_purple_candy = string.Empty;
            mapData_32.ratio_yellow_candy = string.Empty;
            mapData_32.ratio_blue_dia = string.Empty;
            mapData_32.ratio_pink_dia = string.Empty;
            mapData_32.ratio_purple_dia = string.Empty;
            mapData_32.ratio_yellow_dia = string.Empty;
            mapData_32.row = "10";
            mapData_32.column = "10";
            mapData_32.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_32.gid, mapData_32);
            
            // Level "34" pairs four blue and four purple bombs with four shuffle entries on a 10
            // by 10 grid of type "r".
            MAP_ITEM mapData_33 = new MAP_ITEM();
            mapData_33.gid = "34";
            mapData_33.game_fee = "270";
            mapData_33.blue_bomb_list = "23,28,73,78";
            mapData_33.pink_bomb_list = string.Empty;
            mapData_33.purple_bomb_list = "34,37,64,67";
            mapData_33.blue_chup_list = string.Empty;
            mapData_33.shield_list = "45,55";
            mapData_33.random_list = string.Empty;
            mapData_33.shuffle_list = "46,56,70,80";
            mapData_33.blue_dia_list = string.Empty;
            mapData_33.pink_dia_list = string.Empty;
            mapData_33.purple_dia_list = string.Empty;
            mapData_33.yellow_dia_list = string.Empty;
            mapData_33.ratio_coin = "73";
            mapData_33.ratio_blue_candy = string.Empty;
            mapData_33.ratio_pink_candy = string.Empty;
            mapData_33.ratio_purple_candy = string.Empty;
            mapData_33.ratio_yellow_candy = string.Empty;
            mapData_33.ratio_blue_dia = string.Empty;
            mapData_33.ratio_pink_dia = "17";
            mapData_33.ratio_purple_dia = string.Empty;
            mapData_33.ratio_yellow_dia = "10";
            mapData_33.row = "10";
            mapData_33.column = "10";
            mapData_33.type = "r";
            tRefMapData.MAP_Dic.Add(mapData_33.gid, mapData_33);
            
            // Level "35" has no bombs at all; it relies on chup, shield and random lists, each
            // written in descending order.
            MAP_ITEM mapData_34 = new MAP_ITEM();
            mapData_34.gid = "35";
            mapData_34.game_fee = "275";

            mapData_34.blue_bomb_list = string.Empty;

            mapData_34.pink_bomb_list = string.Empty;
            mapData_34.purple_bomb_list = string.Empty;
            mapData_34.blue_chup_list = "40,35,30";

            mapData_34.shield_list = "25,15";

            mapData_34.random_list = "20,10,5";
            mapData_34.shuffle_list = string.Empty;
            mapData_34.blue_dia_list = string.Empty;
            mapData_34.pink_dia_list = string.Empty;
            mapData_34.purple_dia_list = string.Empty;
            mapData_34.yellow_dia_list = string.Empty;
            mapData_34.ratio_coin = "75";
            mapData_34.ratio_blue_candy = string.Empty;
            mapData_34.ratio_pink_candy = "5";
            mapData_34.ratio_purple_candy = string.Empty;
            mapData_34.ratio_yellow_candy = string.Empty;
            mapData_34.ratio_blue_dia = string.Empty;
            mapData_34.ratio_pink_dia = "20";
            mapData_34.ratio_purple_dia = string.Empty;
            mapData_34.ratio_yellow_dia = string.Empty;
            mapData_34.row = "8";
            mapData_34.column = "10";
            mapData_34.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_34.gid, mapData_34);
            
            // Level "36" is the first to assign pink_chup_list ("46,56"). Its ratio_coin of "96"
            // is the highest after level "1"; yellow candy "4" is the only other drop.
            MAP_ITEM mapData_35 = new MAP_ITEM();
            mapData_35.gid = "36";
            mapData_35.game_fee = "280";

            mapData_35.blue_bomb_list = string.Empty;

            mapData_35.pink_bomb_list = string.Empty;

            mapData_35.purple_bomb_list = string.Empty;
            mapData_35.blue_chup_list = "45,55";
            mapData_35.pink_chup_list = "46,56";
            mapData_35.shield_list = "12,19,82,89";
            mapData_35.random_list = "1";
            mapData_35.shuffle_list = string.Empty;
            mapData_35.blue_dia_list = string.Empty;
            mapData_35.pink_dia_list = "34,37,64,67";
            mapData_35.purple_dia_list = "23,28,73,78";
            mapData_35.yellow_dia_list = string.Empty;
            mapData_35.ratio_coin = "96";
            mapData_35.ratio_blue_candy = string.Empty;
            mapData_35.ratio_pink_candy = string.Empty;
            mapData_35.ratio_purple_candy = string.Empty;
            mapData_35.ratio_yellow_candy = "4";
            mapData_35.ratio_blue_dia = string.Empty;
            mapData_35.ratio_pink_dia = string.Empty;
            mapData_35.ratio_purple_dia = string.Empty;
            mapData_35.ratio_yellow_dia = string.Empty;
            mapData_35.row = "10";
            mapData_35.column = "10";
            mapData_35.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_35.gid, mapData_35);
            
            // Level "37": bombs in pink and purple, both chup colours, four shields, four random
            // entries and one shuffle. It drops coin "65" and three dia ratios.
            MAP_ITEM mapData_36 = new MAP_ITEM();
            mapData_36.gid = "37";
            mapData_36.game_fee = "285";

            mapData_36.blue_bomb_list = string.Empty;

            mapData_36.pink_bomb_list = "23,28";

            mapData_36.purple_bomb_list = "12,19";

            mapData_36.blue_chup_list = "45,55";
            mapData_36.pink_chup_list = "46,56";
            mapData_36.shield_list = "14,21,26,30";
            mapData_36.random_list = "1,2,3,4";
            mapData_36.shuffle_list = "16";
            mapData_36.blue_dia_list = string.Empty;
            mapData_36.pink_dia_list = string.Empty;
            mapData_36.purple_dia_list = string.Empty;
            mapData_36.yellow_dia_list = string.Empty;
            mapData_36.ratio_coin = "65";
            mapData_36.ratio_blue_candy = string.Empty;
            mapData_36.ratio_pink_candy = string.Empty;
            mapData_36.ratio_purple_candy = string.Empty;
            mapData_36.ratio_yellow_candy = string.Empty;
            mapData_36.ratio_blue_dia = "10";
            mapData_36.ratio_pink_dia = "15";
            mapData_36.ratio_purple_dia = string.Empty;
            mapData_36.ratio_yellow_dia = "10";
            mapData_36.row = "8";
            mapData_36.column = "8";
            mapData_36.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_36.gid, mapData_36);
            
            // Level "38": one blue chup, one pink chup, two shields, two random entries and two
            // shuffle entries on a 10 by 8 grid. The only non-coin ratio is purple dia "27".
            MAP_ITEM mapData_37 = new MAP_ITEM();
            mapData_37.gid = "38";
            mapData_37.game_fee = "290";

            mapData_37.blue_bomb_list = string.Empty;

            mapData_37.pink_bomb_list = string.Empty;
            mapData_37.purple_bomb_list = string.Empty;
            mapData_37.blue_chup_list = "70";
            mapData_37.pink_chup_list = "60";
            mapData_37.shield_list = "30,50";
            mapData_37.random_list = "1,10";
            mapData_37.shuffle_list = "20,40";
            mapData_37.blue_dia_list = string.Empty;
            mapData_37.pink_dia_list = string.Empty;
            mapData_37.purple_dia_list = string.Empty;
            mapData_37.yellow_dia_list = string.Empty;
            mapData_37.ratio_coin = "73";
            mapData_37.ratio_blue_candy = string.Empty;
            mapData_37.ratio_pink_candy = string.Empty;
            mapData_37.ratio_purple_candy = string.Empty;
            mapData_37.ratio_yellow_candy = string.Empty;
            mapData_37.ratio_blue_dia = string.Empty;
            mapData_37.ratio_pink_dia = string.Empty;
            mapData_37.ratio_purple_dia = "27";
            mapData_37.ratio_yellow_dia = string.Empty;
            mapData_37.row = "10";
            mapData_37.column = "8";
            mapData_37.type = "r";
            tRefMapData.MAP_Dic.Add(mapData_37.gid, mapData_37);
            
            // Level "39" fills three dia lists with four values each and four purple bombs. Its
            // only non-coin ratio is yellow dia "14".
            MAP_ITEM mapData_38 = new MAP_ITEM();
            mapData_38.gid = "39";
            mapData_38.game_fee = "295";

            mapData_38.blue_bomb_list = string.Empty;

            mapData_38.pink_bomb_list = string.Empty;

            mapData_38.purple_bomb_list = "45,46,55,56";
            mapData_38.blue_chup_list = string.Empty;
            mapData_38.pink_chup_list = "47,57";
            mapData_38.shield_list = "35,65,44,54";
            mapData_38.random_list = string.Empty;
            mapData_38.shuffle_list = "36,66";
            mapData_38.blue_dia_list = "12,19,82,89";
            mapData_38.pink_dia_list = "23,28,73,78";
            mapData_38.purple_dia_list = "34,37,64,67";
            mapData_38.yellow_dia_list = string.Empty;
            mapData_38.ratio_coin = "86";
            mapData_38.ratio_blue_candy = string.Empty;
            mapData_38.ratio_pink_candy = string.Empty;
            mapData_38.ratio_purple_candy = string.Empty;
            mapData_38.ratio_yellow_candy = string.Empty;
            mapData_38.ratio_blue_dia = string.Empty;
            mapData_38.ratio_pink_dia = string.Empty;
            mapData_38.ratio_purple_dia = string.Empty;
            mapData_38.ratio_yellow_dia = "14";
            mapData_38.row = "10";
            mapData_38.column = "10";
            mapData_38.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_38.gid, mapData_38);
            
            // Level "40" uses the named type "reverse10x10" on a 10 by 10 grid. It sets bombs in
            // all three colours, one shield and one shuffle entry, with four non-empty non-coin
            // ratios.
            MAP_ITEM mapData_39 = new MAP_ITEM();
            mapData_39.gid = "40";
            mapData_39.game_fee = "300";
            mapData_39.blue_bomb_list = "43,50,57";
            mapData_39.pink_bomb_list = "17,26,31";
            mapData_39.purple_bomb_list = "1,10";
            mapData_39.blue_chup_list = string.Empty;
            mapData_39.pink_chup_list = string.Empty;
            mapData_39.shield_list = "65";
            mapData_39.random_list = string.Empty;
            mapData_39.shuffle_list = "73";
            mapData_39.blue_dia_list = string.Empty;
            mapData_39.pink_dia_list = string.Empty;
            mapData_39.purple_dia_list = string.Empty;
            mapData_39.yellow_dia_list = string.Empty;
            mapData_39.ratio_coin = "70";
            mapData_39.ratio_blue_candy = "5";
            mapData_39.ratio_pink_candy = string.Empty;
            mapData_39.ratio_purple_candy = string.Empty;
            mapData_39.ratio_yellow_candy = string.Empty;
            mapData_39.ratio_blue_dia = string.Empty;
            mapData_39.ratio_pink_dia = "10";
            mapData_39.ratio_purple_dia = "10";
            mapData_39.ratio_yellow_dia = "5";
            mapData_39.row = "10";
            mapData_39.column = "10";
            mapData_39.type = "reverse10x10";
            tRefMapData.MAP_Dic.Add(mapData_39.gid, mapData_39);
            
            // Level "41" is the first to assign green_dia_list, ratio_green_candy and
            // ratio_green_dia. Its only drops are coin "70" and green dia "30".
            MAP_ITEM mapData_40 = new MAP_ITEM();
            mapData_40.gid = "41";
            mapData_40.game_fee = "305";
            mapData_40.blue_bomb_list = string.Empty;
            mapData_40.pink_bomb_list = string.Empty;
            mapData_40.purple_bomb_list = string.Empty;
            mapData_40.blue_chup_list = string.Empty;
            mapData_40.pink_chup_list = string.Empty;
            mapData_40.shield_list = string.Empty;
            mapData_40.random_list = "6,12,18,24";
            mapData_40.shuffle_list = string.Empty;
            mapData_40.blue_dia_list = string.Empty;
            mapData_40.pink_dia_list = string.Empty;
            mapData_40.purple_dia_list = string.Empty;
            mapData_40.yellow_dia_list = string.Empty;
            mapData_40.green_dia_list = string.Empty;
            mapData_40.ratio_coin = "70";
            mapData_40.ratio_blue_candy = string.Empty;
            mapData_40.ratio_pink_candy = string.Empty;
            mapData_40.ratio_purple_candy = string.Empty;
            mapData_40.ratio_yellow_candy = string.Empty;
            mapData_40.ratio_green_candy = string.Empty;
            mapData_40.ratio_blue_dia = string.Empty;
            mapData_40.ratio_pink_dia = string.Empty;
            mapData_40.ratio_purple_dia = string.Empty;
            mapData_40.ratio_yellow_dia = string.Empty;
            mapData_40.ratio_green_dia = "30";
            mapData_40.row = "6";
            mapData_40.column = "6";
            mapData_40.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_40.gid, mapData_40);

            // Level "42" matches level "41" except for gid, fee, an added shuffle_list ("15,27"),
            // an 8 by 6 grid and type "d".
            MAP_ITEM mapData_41 = new MAP_ITEM();
            mapData_41.gid = "42";
            mapData_41.game_fee = "310";
            mapData_41.blue_bomb_list = string.Empty;
            mapData_41.pink_bomb_list = string.Empty;
            mapData_41.purple_bomb_list = string.Empty;
            mapData_41.blue_chup_list = string.Empty;
            mapData_41.pink_chup_list = string.Empty;
            mapData_41.shield_list = string.Empty;
            mapData_41.random_list = "6,12,18,24";
            mapData_41.shuffle_list = "15,27";
            mapData_41.blue_dia_list = string.Empty;
            mapData_41.pink_dia_list = string.Empty;
            mapData_41.purple_dia_list = string.Empty;
            mapData_41.yellow_dia_list = string.Empty;
            mapData_41.green_dia_list = string.Empty;
            mapData_41.ratio_coin = "70";
            mapData_41.ratio_blue_candy = string.Empty;
            mapData_41.ratio_pink_candy = string.Empty;
            mapData_41.ratio_purple_candy = string.Empty;
            mapData_41.ratio_yellow_candy = string.Empty;
            mapData_41.ratio_green_candy = string.Empty;
            mapData_41.ratio_blue_dia = string.Empty;
            mapData_41.ratio_pink_dia = string.Empty;
            mapData_41.ratio_purple_dia = string.Empty;
            mapData_41.ratio_yellow_dia = string.Empty;
            mapData_41.ratio_green_dia = "30";
            mapData_41.row = "8";
            mapData_41.column = "6";
            mapData_41.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_41.gid, mapData_41);
            
            // Level "43": two blue chups, two shields and two random entries on a 6 by 8 grid. It
            // drops coin "70" and green dia "30", the same split as levels "41" and "42".
            MAP_ITEM mapData_42 = new MAP_ITEM();
            mapData_42.gid = "43";
            mapData_42.game_fee = "315";
            mapData_42.blue_bomb_list = string.Empty;
            mapData_42.pink_bomb_list = string.Empty;
            mapData_42.purple_bomb_list = string.Empty;
            mapData_42.blue_chup_list = "15,21";
            mapData_42.pink_chup_list = string.Empty;
            mapData_42.shield_list = "12,28";
            mapData_42.random_list = "18,24";
            mapData_42.shuffle_list = string.Empty;
            mapData_42.blue_dia_list = string.Empty;
            mapData_42.pink_dia_list = string.Empty;
            mapData_42.purple_dia_list = string.Empty;
            mapData_42.yellow_dia_list = string.Empty;
            mapData_42.green_dia_list = string.Empty;
            mapData_42.ratio_coin = "70";
            mapData_42.ratio_blue_candy = string.Empty;
            mapData_42.ratio_pink_candy = string.Empty;
            mapData_42.ratio_purple_candy = string.Empty;
            mapData_42.ratio_yellow_candy = string.Empty;
            mapData_42.ratio_green_candy = string.Empty;
            mapData_42.ratio_blue_dia = string.Empty;
            mapData_42.ratio_pink_dia = string.Empty;
            mapData_42.ratio_purple_dia = string.Empty;
            mapData_42.ratio_yellow_dia = string.Empty;
            mapData_42.ratio_green_dia = "30";
            mapData_42.row = "6";
            mapData_42.column = "8";
            mapData_42.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_42.gid, mapData_42);
            
            // Level "44": three blue chups, three shields and a single random entry on 8 by 8,
            // type "d", with coin "75" and green dia "25".
            MAP_ITEM mapData_43 = new MAP_ITEM();
            mapData_43.gid = "44";
            mapData_43.game_fee = "320";
            mapData_43.blue_bomb_list = string.Empty;
            mapData_43.pink_bomb_list = string.Empty;
            mapData_43.purple_bomb_list = string.Empty;
            mapData_43.blue_chup_list = "16,32,48";
            mapData_43.pink_chup_list = string.Empty;
            mapData_43.shield_list = "8,24,40";
            mapData_43.random_list = "1";
            mapData_43.shuffle_list = string.Empty;
            mapData_43.blue_dia_list = string.Empty;
            mapData_43.pink_dia_list = string.Empty;
            mapData_43.purple_dia_list = string.Empty;
            mapData_43.yellow_dia_list = string.Empty;
            mapData_43.green_dia_list = string.Empty;
            mapData_43.ratio_coin = "75";
            mapData_43.ratio_blue_candy = string.Empty;
            mapData_43.ratio_pink_candy = string.Empty;
            mapData_43.ratio_purple_candy = string.Empty;
            mapData_43.ratio_yellow_candy = string.Empty;
            mapData_43.ratio_green_candy = string.Empty;
            mapData_43.ratio_blue_dia = string.Empty;
            mapData_43.ratio_pink_dia = string.Empty;
            mapData_43.ratio_purple_dia = string.Empty;
            mapData_43.ratio_yellow_dia = string.Empty;
            mapData_43.ratio_green_dia = "25";
            mapData_43.row = "8";
            mapData_43.column = "8";
            mapData_43.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_43.gid, mapData_43);
            
            // Level "45": two pink bombs, one pink chup, one shield, one random and one shuffle
            // entry. Drops are coin "75", purple candy "10" and green dia "15".
            MAP_ITEM mapData_44 = new MAP_ITEM();
            mapData_44.gid = "45";
            mapData_44.game_fee = "325";
            mapData_44.blue_bomb_list = string.Empty;
            mapData_44.pink_bomb_list = "4,8";
            mapData_44.purple_bomb_list = string.Empty;
            mapData_44.blue_chup_list = string.Empty;
            mapData_44.pink_chup_list = "36";
            mapData_44.shield_list = "12";
            mapData_44.random_list = "1";
            mapData_44.shuffle_list = "20";
            mapData_44.blue_dia_list = string.Empty;
            mapData_44.pink_dia_list = string.Empty;
            mapData_44.purple_dia_list = string.Empty;
            mapData_44.yellow_dia_list = string.Empty;
            mapData_44.green_dia_list = string.Empty;
            mapData_44.ratio_coin = "75";
            mapData_44.ratio_blue_candy = string.Empty;
            mapData_44.ratio_pink_candy = string.Empty;
            mapData_44.ratio_purple_candy = "10";
            mapData_44.ratio_yellow_candy = string.Empty;
            mapData_44.ratio_green_candy = string.Empty;;
            mapData_44.ratio_blue_dia = string.Empty;
            mapData_44.ratio_pink_dia = string.Empty;
            mapData_44.ratio_purple_dia = string.Empty;
            mapData_44.ratio_yellow_dia = string.Empty;
            mapData_44.ratio_green_dia = "15";
            mapData_44.row = "8";
            mapData_44.column = "6";
            mapData_44.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_44.gid, mapData_44);
            
            // Level "46" is the first non-empty ratio_green_candy ("10"), next to blue dia "10"
            // and coin "80".
            MAP_ITEM mapData_45 = new MAP_ITEM();
            mapData_45.gid = "46";
            mapData_45.game_fee = "330";
            mapData_45.blue_bomb_list = "4,12";
            mapData_45.pink_bomb_list = string.Empty;
            mapData_45.purple_bomb_list = string.Empty;
            mapData_45.blue_chup_list = string.Empty;
            mapData_45.pink_chup_list = "36";
            mapData_45.shield_list = "48";
            mapData_45.random_list = string.Empty;
            mapData_45.shuffle_list = "24";
            mapData_45.blue_dia_list = string.Empty;
            mapData_45.pink_dia_list = string.Empty;
            mapData_45.purple_dia_list = string.Empty;
            mapData_45.yellow_dia_list = string.Empty;
            mapData_45.green_dia_list = string.Empty;
            mapData_45.ratio_coin = "80";
            mapData_45.ratio_blue_candy = string.Empty;
            mapData_45.ratio_pink_candy = string.Empty;
            mapData_45.ratio_purple_candy = string.Empty;
            mapData_45.ratio_yellow_candy = string.Empty;
            mapData_45.ratio_green_candy = "10";
            mapData_45.ratio_blue_dia = "10";
            mapData_45.ratio_pink_dia = string.Empty;
            mapData_45.ratio_purple_dia = string.Empty;
            mapData_45.ratio_yellow_dia = string.Empty;
            mapData_45.ratio_green_dia = string.Empty;
            mapData_45.row = "8";
            mapData_45.column = "8";
            mapData_45.type = "r";
            tRefMapData.MAP_Dic.Add(mapData_45.gid, mapData_45);
            
            // Level "47": two purple bombs, one blue chup, two shields and three shuffle entries
            // on a 10 by 8 grid.
            MAP_ITEM mapData_46 = new MAP_ITEM();
            mapData_46.gid = "47";
            mapData_46.game_fee = "335";
            mapData_46.blue_bomb_list = string.Empty;
            mapData_46.pink_bomb_list = string.Empty;
            mapData_46.purple_bomb_list = "12,16";
            mapData_46.blue_chup_list = "40";
            mapData_46.pink_chup_list = string.Empty;
            mapData_46.shield_list = "32,21";
            mapData_46.random_list = string.Empty;
            mapData_46.shuffle_list = "24,48,70";
            mapData_46.blue_dia_list = string.Empty;
            mapData_46.pink_dia_list = string.Empty;
            mapData_46.purple_dia_list = string.Empty;
            mapData_46.yellow_dia_list = string.Empty;
            mapData_46.green_dia_list = string.Empty;
            mapData_46.ratio_coin = "88";
            mapData_46.ratio_blue_candy = string.Empty;
            mapData_46.ratio_pink_candy = string.Empty;
            mapData_46.ratio_purple_candy = string.Empty;
            mapData_46.ratio_yellow_candy = string.Empty;
            mapData_46.ratio_green_candy = "7";
            mapData_46.ratio_blue_dia = string.Empty;
            mapData_46.ratio_pink_dia = string.Empty;
            mapData_46.ratio_purple_dia = "5";
            mapData_46.ratio_yellow_dia = string.Empty;
            mapData_46.ratio_green_dia = string.Empty;
            mapData_46.row = "10";
            mapData_46.column = "8";
            mapData_46.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_46.gid, mapData_46);
            
            // Level "48": two pink chups, two shields, one random and two shuffle entries. Drops
            // are coin "80", pink candy "10" and green dia "10".
            MAP_ITEM mapData_47 = new MAP_ITEM();
            mapData_47.gid = "48";
            mapData_47.game_fee = "340";
            mapData_47.blue_bomb_list = string.Empty;
            mapData_47.pink_bomb_list = string.Empty;
            mapData_47.purple_bomb_list = string.Empty;
            mapData_47.blue_chup_list = string.Empty;
            mapData_47.pink_chup_list = "30,35";
            mapData_47.shield_list = "40,50";
            mapData_47.random_list = "1";
            mapData_47.shuffle_list = "20,60";
            mapData_47.blue_dia_list = string.Empty;
            mapData_47.pink_dia_list = string.Empty;
            mapData_47.purple_dia_list = string.Empty;
            mapData_47.yellow_dia_list = string.Empty;
            mapData_47.green_dia_list = string.Empty;
            mapData_47.ratio_coin = "80";
            mapData_47.ratio_blue_candy = string.Empty;
            mapData_47.ratio_pink_candy = "10";
            mapData_47.ratio_purple_candy = string.Empty;
            mapData_47.ratio_yellow_candy = string.Empty;
            mapData_47.ratio_green_candy = string.Empty;
            mapData_47.ratio_blue_dia = string.Empty;
            mapData_47.ratio_pink_dia = string.Empty;
            mapData_47.ratio_purple_dia = string.Empty;
            mapData_47.ratio_yellow_dia = string.Empty;
            mapData_47.ratio_green_dia = "10";
            mapData_47.row = "8";
            mapData_47.column = "10";
            mapData_47.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_47.gid, mapData_47);
            
            // Level "49": one purple bomb, two pink chups, three shields, one random and one
            // shuffle entry on a 10 by 10 grid.
            MAP_ITEM mapData_48 = new MAP_ITEM();
            mapData_48.gid = "49";
            mapData_48.game_fee = "345";
            mapData_48.blue_bomb_list = string.Empty;
            mapData_48.pink_bomb_list = string.Empty;
            mapData_48.purple_bomb_list = "2";
            mapData_48.blue_chup_list = string.Empty;
            mapData_48.pink_chup_list = "30,50";
            mapData_48.shield_list = "10,60,70";
            mapData_48.random_list = "1";
            mapData_48.shuffle_list = "20";
            mapData_48.blue_dia_list = string.Empty;
            mapData_48.pink_dia_list = string.Empty;
            mapData_48.purple_dia_list = string.Empty;
            mapData_48.yellow_dia_list = string.Empty;
            mapData_48.green_dia_list = string.Empty;
            mapData_48.ratio_coin = "75";
            mapData_48.ratio_blue_candy = string.Empty;
            mapData_48.ratio_pink_candy = string.Empty;
            mapData_48.ratio_purple_candy = string.Empty;
            mapData_48.ratio_yellow_candy = string.Empty;
            mapData_48.ratio_green_candy = "5";
            mapData_48.ratio_blue_dia = "20";
            mapData_48.ratio_pink_dia = string.Empty;
            mapData_48.ratio_purple_dia = string.Empty;
            mapData_48.ratio_yellow_dia = string.Empty;
            mapData_48.ratio_green_dia = string.Empty;
            mapData_48.row = "10";
            mapData_48.column = "10";
            mapData_48.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_48.gid, mapData_48);
            
            // Level "50" uses the named type "vortex8x8" with an 8 by 8 grid, the smaller
            // counterpart of level "10"'s "vortex10x10".
            MAP_ITEM mapData_49 = new MAP_ITEM();
            mapData_49.gid = "50";
            mapData_49.game_fee = "350";
            mapData_49.blue_bomb_list = string.Empty;
            mapData_49.pink_bomb_list = "39";
            mapData_49.purple_bomb_list = "15,22";
            mapData_49.blue_chup_list = "52";
            mapData_49.pink_chup_list = string.Empty;
            mapData_49.shield_list = "28,34,44";
            mapData_49.random_list = string.Empty;
            mapData_49.shuffle_list = "20";
            mapData_49.blue_dia_list = string.Empty;
            mapData_49.pink_dia_list = string.Empty;
            mapData_49.purple_dia_list = string.Empty;
            mapData_49.yellow_dia_list = string.Empty;
            mapData_49.green_dia_list = string.Empty;
            mapData_49.ratio_coin = "82";
            mapData_49.ratio_blue_candy = string.Empty;
            mapData_49.ratio_pink_candy = string.Empty;
            mapData_49.ratio_purple_candy = string.Empty;
            mapData_49.ratio_yellow_candy = string.Empty;
            mapData_49.ratio_green_candy = "8";
            mapData_49.ratio_blue_dia = string.Empty;
            mapData_49.ratio_pink_dia = string.Empty;
            mapData_49.ratio_purple_dia = string.Empty;
            mapData_49.ratio_yellow_dia = string.Empty;
            mapData_49.ratio_green_dia = "10";
            mapData_49.row = "8";
            mapData_49.column = "8";
            mapData_49.type = "vortex8x8";
            tRefMapData.MAP_Dic.Add(mapData_49.gid, mapData_49);
            
            // Level "51" is the first to assign purple_chup_list ("24,30"), on a 6 by 6 grid with
            // three random entries.
            MAP_ITEM mapData_50 = new MAP_ITEM();
            mapData_50.gid = "51";
            mapData_50.game_fee = "355";
            mapData_50.blue_bomb_list = string.Empty;
            mapData_50.pink_bomb_list = string.Empty;
            mapData_50.purple_bomb_list = string.Empty;
            mapData_50.blue_chup_list = string.Empty;
            mapData_50.pink_chup_list = string.Empty;
            mapData_50.purple_chup_list = "24,30";
            mapData_50.shield_list = "9,15";
            mapData_50.random_list = "6,12,18";
            mapData_50.shuffle_list = string.Empty;
            mapData_50.blue_dia_list = string.Empty;
            mapData_50.pink_dia_list = string.Empty;
            mapData_50.purple_dia_list = string.Empty;
            mapData_50.yellow_dia_list = string.Empty;
            mapData_50.green_dia_list = string.Empty;
            mapData_50.ratio_coin = "70";
            mapData_50.ratio_blue_candy = string.Empty;
            mapData_50.ratio_pink_candy = string.Empty;
            mapData_50.ratio_purple_candy = string.Empty;
            mapData_50.ratio_yellow_candy = string.Empty;
            mapData_50.ratio_green_candy = "5";
            mapData_50.ratio_blue_dia = string.Empty;
            mapData_50.ratio_pink_dia = string.Empty;
            mapData_50.ratio_purple_dia = string.Empty;
            mapData_50.ratio_yellow_dia = string.Empty;
            mapData_50.ratio_green_dia = "25";
            mapData_50.row = "6";
            mapData_50.column = "6";
            mapData_50.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_50.gid, mapData_50);
            
            // Level "52": two purple bombs, one purple chup, five random entries and one shuffle
            // on 6 by 6, type "d". Drops are coin "70", yellow candy "5" and yellow dia "25".
            MAP_ITEM mapData_51 = new MAP_ITEM();
            mapData_51.gid = "52";
            mapData_51.game_fee = "360";
            mapData_51.blue_bomb_list = string.Empty;
            mapData_51.pink_bomb_list = string.Empty;
            mapData_51.purple_bomb_list = "9,21";
            mapData_51.blue_chup_list = string.Empty;
            mapData_51.pink_chup_list = string.Empty;
            mapData_51.purple_chup_list = "27";
            mapData_51.shield_list = string.Empty;
            mapData_51.random_list = "6,12,18,24,30";
            mapData_51.shuffle_list = "15";
            mapData_51.blue_dia_list = string.Empty;
            mapData_51.pink_dia_list = string.Empty;
            mapData_51.purple_dia_list = string.Empty;
            mapData_51.yellow_dia_list = string.Empty;
            mapData_51.green_dia_list = string.Empty;
            mapData_51.ratio_coin = "70";
            mapData_51.ratio_blue_candy = string.Empty;
            mapData_51.ratio_pink_candy = string.Empty;
            mapData_51.ratio_purple_candy = string.Empty;
            mapData_51.ratio_yellow_candy = "5";
            mapData_51.ratio_green_candy = string.Empty;
            mapData_51.ratio_blue_dia = string.Empty;
            mapData_51.ratio_pink_dia = string.Empty;
            mapData_51.ratio_purple_dia = string.Empty;
            mapData_51.ratio_yellow_dia = "25";
            mapData_51.ratio_green_dia = string.Empty;
            mapData_51.row = "6";
            mapData_51.column = "6";
            mapData_51.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_51.gid, mapData_51);
            
            // Level "53" lowers ratio_coin to "50", with four dia ratios making up the rest. Level
            // "60" repeats that coin value.
            MAP_ITEM mapData_52 = new MAP_ITEM();
            mapData_52.gid = "53";
            mapData_52.game_fee = "365";
            mapData_52.blue_bomb_list = string.Empty;
            mapData_52.pink_bomb_list = string.Empty;
            mapData_52.purple_bomb_list = "10,12";
            mapData_52.blue_chup_list = string.Empty;
            mapData_52.pink_chup_list = string.Empty;
            mapData_52.purple_chup_list = "36,26";
            mapData_52.shield_list = "42,18";
            mapData_52.random_list = "8,16,24,32,40";
            mapData_52.shuffle_list = "20";
            mapData_52.blue_dia_list = string.Empty;
            mapData_52.pink_dia_list = string.Empty;
            mapData_52.purple_dia_list = string.Empty;
            mapData_52.yellow_dia_list = string.Empty;
            mapData_52.green_dia_list = string.Empty;
            mapData_52.ratio_coin = "50";
            mapData_52.ratio_blue_candy = string.Empty;
            mapData_52.ratio_pink_candy = string.Empty;
            mapData_52.ratio_purple_candy = string.Empty;
            mapData_52.ratio_yellow_candy = string.Empty;
            mapData_52.ratio_green_candy = string.Empty;
            mapData_52.ratio_blue_dia = "10";
            mapData_52.ratio_pink_dia = "10";
            mapData_52.ratio_purple_dia = "10";
            mapData_52.ratio_yellow_dia = string.Empty;
            mapData_52.ratio_green_dia = "20";
            mapData_52.row = "8";
            mapData_52.column = "8";
            mapData_52.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_52.gid, mapData_52);
            
            // Level "54": one purple chup, one shield and one shuffle entry on 8 by 8. Drops are
            // coin "73", yellow candy "7" and green dia "20".
            MAP_ITEM mapData_53 = new MAP_ITEM();
            mapData_53.gid = "54";
            mapData_53.game_fee = "370";
            mapData_53.blue_bomb_list = string.Empty;
            mapData_53.pink_bomb_list = string.Empty;
            mapData_53.purple_bomb_list = string.Empty;
            mapData_53.blue_chup_list = string.Empty;
            mapData_53.pink_chup_list = string.Empty;
            mapData_53.purple_chup_list = "40";
            mapData_53.shield_list = "48";
            mapData_53.random_list = string.Empty;
            mapData_53.shuffle_list = "24";
            mapData_53.blue_dia_list = string.Empty;
            mapData_53.pink_dia_list = string.Empty;
            mapData_53.purple_dia_list = string.Empty;
            mapData_53.yellow_dia_list = string.Empty;
            mapData_53.green_dia_list = string.Empty;
            mapData_53.ratio_coin = "73";
            mapData_53.ratio_blue_candy = string.Empty;
            mapData_53.ratio_pink_candy = string.Empty;
            mapData_53.ratio_purple_candy = string.Empty;
            mapData_53.ratio_yellow_candy = "7";
            mapData_53.ratio_green_candy = string.Empty;
            mapData_53.ratio_blue_dia = string.Empty;
            mapData_53.ratio_pink_dia = string.Empty;
            mapData_53.ratio_purple_dia = string.Empty;
            mapData_53.ratio_yellow_dia = string.Empty;
            mapData_53.ratio_green_dia = "20";
            mapData_53.row = "8";
            mapData_53.column = "8";
            mapData_53.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_53.gid, mapData_53);
            
            // Level "55": two purple chups, three shields, three random entries and one shuffle
            // entry, several lists in descending order, on an 8 by 6 grid.
            MAP_ITEM mapData_54 = new MAP_ITEM();
            mapData_54.gid = "55";
            mapData_54.game_fee = "375";
            mapData_54.blue_bomb_list = string.Empty;
            mapData_54.pink_bomb_list = string.Empty;
            mapData_54.purple_bomb_list = string.Empty;
            mapData_54.blue_chup_list = string.Empty;
            mapData_54.pink_chup_list = string.Empty;
            mapData_54.purple_chup_list = "40,42";
            mapData_54.shield_list = "34,28,24";
            mapData_54.random_list = "38,32,26";
            mapData_54.shuffle_list = "22";
            mapData_54.blue_dia_list = string.Empty;
            mapData_54.pink_dia_list = string.Empty;
            mapData_54.purple_dia_list = string.Empty;
            mapData_54.yellow_dia_list = string.Empty;
            mapData_54.green_dia_list = string.Empty;
            mapData_54.ratio_coin = "82";
            mapData_54.ratio_blue_candy = string.Empty;
            mapData_54.ratio_pink_candy = string.Empty;
            mapData_54.ratio_purple_candy = string.Empty;
            mapData_54.ratio_yellow_candy = string.Empty;
            mapData_54.ratio_green_candy = "6";
            mapData_54.ratio_blue_dia = string.Empty;
            mapData_54.ratio_pink_dia = string.Empty;
            mapData_54.ratio_purple_dia = string.Empty;
            mapData_54.ratio_yellow_dia = string.Empty;
            mapData_54.ratio_green_dia = "12";
            mapData_54.row = "8";
            mapData_54.column = "6";
            mapData_54.type = "l";
            tRefMapData.MAP_Dic.Add(mapData_54.gid, mapData_54);
            
            // Level "56": blue and pink chups, three shields and two shuffle entries on 10 by 10,
            // type "r". It drops coin "70", pink candy "5", pink dia "15" and green dia "10".
            MAP_ITEM mapData_55 = new MAP_ITEM();
            mapData_55.gid = "56";
            mapData_55.game_fee = "380";
            mapData_55.blue_bomb_list = string.Empty;
            mapData_55.pink_bomb_list = string.Empty;
            mapData_55.purple_bomb_list = string.Empty;
            mapData_55.blue_chup_list = "50";
            mapData_55.pink_chup_list = "60,40";
            mapData_55.purple_chup_list = string.Empty;
            mapData_55.shield_list = "30,20,70";
            mapData_55.random_list = string.Empty;
            mapData_55.shuffle_list = "25,75";
            mapData_55.blue_dia_list = string.Empty;
            mapData_55.pink_dia_list = string.Empty;
            mapData_55.purple_dia_list = string.Empty;
            mapData_55.yellow_dia_list = string.Empty;
            mapData_55.green_dia_list = string.Empty;
            mapData_55.ratio_coin = "70";
            mapData_55.ratio_blue_candy = string.Empty;
            mapData_55.ratio_pink_candy = "5";
            mapData_55.ratio_purple_candy = string.Empty;
            mapData_55.ratio_yellow_candy = string.Empty;
            mapData_55.ratio_green_candy = string.Empty;
            mapData_55.ratio_blue_dia = string.Empty;
            mapData_55.ratio_pink_dia = "15";
            mapData_55.ratio_purple_dia = string.Empty;
            mapData_55.ratio_yellow_dia = string.Empty;
            mapData_55.ratio_green_dia = "10";
            mapData_55.row = "10";
            mapData_55.column = "10";
            mapData_55.type = "r";
            tRefMapData.MAP_Dic.Add(mapData_55.gid, mapData_55);
            
            // Level "57": one blue chup, one pink chup, one shield and one shuffle entry on 8 by
            // 8, type "d".
            MAP_ITEM mapData_56 = new MAP_ITEM();
            mapData_56.gid = "57";
            mapData_56.game_fee = "385";
            mapData_56.blue_bomb_list = string.Empty;
            mapData_56.pink_bomb_list = string.Empty;
            mapData_56.purple_bomb_list = string.Empty;
            mapData_56.blue_chup_list = "40";
            mapData_56.pink_chup_list = "32";
            mapData_56.purple_chup_list = string.Empty;
            mapData_56.shield_list = "24";
            mapData_56.random_list = string.Empty;
            mapData_56.shuffle_list = "26";
            mapData_56.blue_dia_list = string.Empty;
            mapData_56.pink_dia_list = string.Empty;
            mapData_56.purple_dia_list = string.Empty;
            mapData_56.yellow_dia_list = string.Empty;
            mapData_56.green_dia_list = string.Empty;
            mapData_56.ratio_coin = "75";
            mapData_56.ratio_blue_candy = string.Empty;
            mapData_56.ratio_pink_candy = string.Empty;
            mapData_56.ratio_purple_candy = string.Empty;
            mapData_56.ratio_yellow_candy = string.Empty;
            mapData_56.ratio_green_candy = "5";
            mapData_56.ratio_blue_dia = string.Empty;
            mapData_56.ratio_pink_dia = string.Empty;
            mapData_56.ratio_purple_dia = string.Empty;
            mapData_56.ratio_yellow_dia = string.Empty;
            mapData_56.ratio_green_dia = "20";
            mapData_56.row = "8";
            mapData_56.column = "8";
            mapData_56.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_56.gid, mapData_56);
            
            // Level "58" has five shields, the most of any property-style entry, plus two random
            // entries and one shuffle on a 10 by 10 grid.
            MAP_ITEM mapData_57 = new MAP_ITEM();
            mapData_57.gid = "58";
            mapData_57.game_fee = "390";
            mapData_57.blue_bomb_list = string.Empty;
            mapData_57.pink_bomb_list = string.Empty;
            mapData_57.purple_bomb_list = string.Empty;
            mapData_57.blue_chup_list = "55,45";
            mapData_57.pink_chup_list = "60,50";
            mapData_57.purple_chup_list = string.Empty;
            mapData_57.shield_list = "70,40,20,15,10";
            mapData_57.random_list = "80,75";
            mapData_57.shuffle_list = "30";
            mapData_57.blue_dia_list = string.Empty;
            mapData_57.pink_dia_list = string.Empty;
            mapData_57.purple_dia_list = string.Empty;
            mapData_57.yellow_dia_list = string.Empty;
            mapData_57.green_dia_list = string.Empty;
            mapData_57.ratio_coin = "80";
            mapData_57.ratio_blue_candy = string.Empty;
            mapData_57.ratio_pink_candy = string.Empty;
            mapData_57.ratio_purple_candy = string.Empty;
            mapData_57.ratio_yellow_candy = string.Empty;
            mapData_57.ratio_green_candy = string.Empty;
            mapData_57.ratio_blue_dia = string.Empty;
            mapData_57.ratio_pink_dia = string.Empty;
            mapData_57.ratio_purple_dia = string.Empty;
            mapData_57.ratio_yellow_dia = "10";
            mapData_57.ratio_green_dia = "10";
            mapData_57.row = "10";
            mapData_57.column = "10";
            mapData_57.type = "u";
            tRefMapData.MAP_Dic.Add(mapData_57.gid, mapData_57);
            
            // Level "59" carries eight random entries in descending order. Its only non-coin drop
            // is blue dia "20".
            MAP_ITEM mapData_58 = new MAP_ITEM();
            mapData_58.gid = "59";
            mapData_58.game_fee = "395";
            mapData_58.blue_bomb_list = string.Empty;
            mapData_58.pink_bomb_list = string.Empty;
            mapData_58.purple_bomb_list = string.Empty;
            mapData_58.blue_chup_list = "65";
            mapData_58.pink_chup_list = "75";
            mapData_58.purple_chup_list = string.Empty;
            mapData_58.shield_list = "55,45,35";
            mapData_58.random_list = "80,70,60,50,40,30,20,10";
            mapData_58.shuffle_list = "85";
            mapData_58.blue_dia_list = string.Empty;
            mapData_58.pink_dia_list = string.Empty;
            mapData_58.purple_dia_list = string.Empty;
            mapData_58.yellow_dia_list = string.Empty;
            mapData_58.green_dia_list = string.Empty;
            mapData_58.ratio_coin = "80";
            mapData_58.ratio_blue_candy = string.Empty;
            mapData_58.ratio_pink_candy = string.Empty;
            mapData_58.ratio_purple_candy = string.Empty;
            mapData_58.ratio_yellow_candy = string.Empty;
            mapData_58.ratio_green_candy = string.Empty;
            mapData_58.ratio_blue_dia = "20";
            mapData_58.ratio_pink_dia = string.Empty;
            mapData_58.ratio_purple_dia = string.Empty;
            mapData_58.ratio_yellow_dia = string.Empty;
            mapData_58.ratio_green_dia = string.Empty;
            mapData_58.row = "10";
            mapData_58.column = "10";
            mapData_58.type = "d";
            tRefMapData.MAP_Dic.Add(mapData_58.gid, mapData_58);

            // Level "60" uses the named type "reverse8x8" and is the last entry built by setting
            // fields one at a time.
            MAP_ITEM mapData_59 = new MAP_ITEM();
            mapData_59.gid = "60";
            mapData_59.game_fee = "400";
            mapData_59.blue_bomb_list = string.Empty;
            mapData_59.pink_bomb_list = string.Empty;
            mapData_59.purple_bomb_list = string.Empty;
            mapData_59.blue_chup_list = string.Empty;
            mapData_59.pink_chup_list = "32,28";
            mapData_59.purple_chup_list = "40,36";
            mapData_59.shield_list = "8,16,24";
            mapData_59.random_list = "10,13,17";
            mapData_59.shuffle_list = "28";
            mapData_59.blue_dia_list = string.Empty;
            mapData_59.pink_dia_list = string.Empty;
            mapData_59.purple_dia_list = string.Empty;
            mapData_59.yellow_dia_list = string.Empty;
            mapData_59.green_dia_list = string.Empty;
            mapData_59.ratio_coin = "50";
            mapData_59.ratio_blue_candy = string.Empty;
            mapData_59.ratio_pink_candy = string.Empty;
            mapData_59.ratio_purple_candy = string.Empty;
            mapData_59.ratio_yellow_candy = string.Empty;
            mapData_59.ratio_green_candy = string.Empty;
            mapData_59.ratio_blue_dia = string.Empty;
            mapData_59.ratio_pink_dia = "10";
            mapData_59.ratio_purple_dia = "10";
            mapData_59.ratio_yellow_dia = "10";
            mapData_59.ratio_green_dia = "10";
            mapData_59.row = "8";
            mapData_59.column = "8";
            mapData_59.type = "reverse8x8";
            tRefMapData.MAP_Dic.Add(mapData_59.gid, mapData_59);

            // From level "61" on, entries are built with MAP_ITEM's positional constructor. This
            // call passes thirty strings in the order that constructor defines, and the key is
            // read back from mapData_60.gid. A change to MAP_ITEM's parameter list has to be
            // checked against these calls, while the property-style entries above name each field.
            MAP_ITEM mapData_60 = new MAP_ITEM("61", "405", string.Empty, string.Empty, string.Empty, "31", string.Empty, "1,11,15", "21", "29", "12,2", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "70", string.Empty, string.Empty, string.Empty, string.Empty, "30", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "10", "6", "d");
            tRefMapData.MAP_Dic.Add(mapData_60.gid, mapData_60);

            // Level "62" through the positional constructor, with fee "410". Getting one of these
            // arguments out of place shifts values into the wrong fields with no compile error,
            // because every parameter here is a string.
            MAP_ITEM mapData_61 = new MAP_ITEM("62", "410", string.Empty, string.Empty, "55,40", "45,35,25,15", string.Empty, "8,16", "1,5", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "60", string.Empty, string.Empty, string.Empty, "40", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "6", "10", "u");
            tRefMapData.MAP_Dic.Add(mapData_61.gid, mapData_61);

            MAP_ITEM mapData_62 = new MAP_ITEM("63", "415", string.Empty, string.Empty, string.Empty, string.Empty, "16,32,48", "6,12,18", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "1,2,3", "65", string.Empty, string.Empty, "20", "15", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "8", "8", "l");
            tRefMapData.MAP_Dic.Add(mapData_62.gid, mapData_62);

            MAP_ITEM mapData_63 = new MAP_ITEM("64", "420", string.Empty, string.Empty, "70,50", "80,90,60,40", string.Empty, "10,20,30", "5,15", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "50", string.Empty, "50", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "10", "8", "r");
            tRefMapData.MAP_Dic.Add(mapData_63.gid, mapData_63);

            // Level "65" includes a twelve-value list among its thirty arguments.
            MAP_ITEM mapData_64 = new MAP_ITEM("65", "425", string.Empty, string.Empty, string.Empty, string.Empty, "35,45", string.Empty, string.Empty, "36,46", string.Empty, "24,25,26,27,34,37,44,47,54,55,56,57", string.Empty, string.Empty, string.Empty, string.Empty, "90", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "5", "5", "8", "10", "d");
            tRefMapData.MAP_Dic.Add(mapData_64.gid, mapData_64);

            MAP_ITEM mapData_65 = new MAP_ITEM("66", "430", string.Empty, "63,58", string.Empty, "31,39", string.Empty, string.Empty, string.Empty, "2,7,9,16,56,49", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "70", string.Empty, string.Empty, string.Empty, string.Empty, "20", string.Empty, string.Empty, "10", string.Empty, string.Empty, "8", "8", "u");
            tRefMapData.MAP_Dic.Add(mapData_65.gid, mapData_65);

            MAP_ITEM mapData_66 = new MAP_ITEM("67", "435", "80,85", "90,95", string.Empty, "61,71,41,31,21", "51", "10,20,30,40,50,60,70", "1", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "70", "10", "20", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "10", "10", "l");
            tRefMapData.MAP_Dic.Add(mapData_66.gid, mapData_66);

            MAP_ITEM mapData_67 = new MAP_ITEM("68", "440", string.Empty, string.Empty, "56,48", "57,49,16", "24", string.Empty, string.Empty, "1", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "55", string.Empty, string.Empty, string.Empty, string.Empty, "30", "10", "5", string.Empty, string.Empty, string.Empty, "8", "8", "r");
            tRefMapData.MAP_Dic.Add(mapData_67.gid, mapData_67);

            MAP_ITEM mapData_68 = new MAP_ITEM("69", "445", string.Empty, string.Empty, "80", "70", "30,60,90", "1", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "85", string.Empty, string.Empty, string.Empty, "10", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "5", "10", "10", "d");
            tRefMapData.MAP_Dic.Add(mapData_68.gid, mapData_68);

            // Level "70" uses the named type "maze8x8", with row and column arguments of "8" and
            // "8" just before it, as in the named types above.
            MAP_ITEM mapData_69 = new MAP_ITEM("70", "450", "39", string.Empty, string.Empty, "11,29", "12,28", "10,26,38", string.Empty, "27", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "70", string.Empty, string.Empty, string.Empty, string.Empty, "30", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "8", "8", "maze8x8");
            tRefMapData.MAP_Dic.Add(mapData_69.gid, mapData_69);

            MAP_ITEM mapData_70 = new MAP_ITEM("71", "455", "40", "48", "56", "9,25", "17", "8,16,24,32", "1", "3", "5", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "60", string.Empty, "20", string.Empty, string.Empty, "20", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "8", "8", "d");
            tRefMapData.MAP_Dic.Add(mapData_70.gid, mapData_70);

            MAP_ITEM mapData_71 = new MAP_ITEM("72", "460", string.Empty, "36", "33", "25,22,19,16,13", "23", "3,6,9,12,15,18,21,24,27,30", "20", "17", "14", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "70", "30", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "6", "8", "u");
            tRefMapData.MAP_Dic.Add(mapData_71.gid, mapData_71);

            MAP_ITEM mapData_72 = new MAP_ITEM("73", "465", string.Empty, string.Empty, string.Empty, "5,7,32,40", string.Empty, "8,16,24", "1,11", "2,12", "3,13", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "50", "10", "10", "10", "10", "10", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "8", "8", "r");
            tRefMapData.MAP_Dic.Add(mapData_72.gid, mapData_72);

            MAP_ITEM mapData_73 = new MAP_ITEM("74", "470", string.Empty, string.Empty, string.Empty, "26,30,9,11", string.Empty, "4,8,12,16,20,24,28,32,36,40", "2,14", "6,18", "10,22", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "90", string.Empty, string.Empty, string.Empty, "5", "5", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "8", "6", "l");
            tRefMapData.MAP_Dic.Add(mapData_73.gid, mapData_73);

            // Level "75" passes a twenty-value list in descending order, the longest list in the
            // table.
            MAP_ITEM mapData_74 = new MAP_ITEM("75", "475", string.Empty, string.Empty, string.Empty, "3,7,11,15", string.Empty, "50,40", "1,5,9,13,17", string.Empty, string.Empty, "63,61,59,57,55,53,51,49,47,45,43,41,39,37,35,33,31,29,27,25", string.Empty, string.Empty, string.Empty, string.Empty, "90", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "10", "8", "8", "u");
            tRefMapData.MAP_Dic.Add(mapData_74.gid, mapData_74);

            MAP_ITEM mapData_75 = new MAP_ITEM("76", "480", "90", "89", "88", "87,80,70,50,21", "86", string.Empty, string.Empty, string.Empty, string.Empty, "1,11", string.Empty, string.Empty, string.Empty, string.Empty, "90", string.Empty, string.Empty, string.Empty, string.Empty, "10", "5", "5", "5", string.Empty, string.Empty, "10", "10", "d");
            tRefMapData.MAP_Dic.Add(mapData_75.gid, mapData_75);

            MAP_ITEM mapData_76 = new MAP_ITEM("77", "485", string.Empty, string.Empty, string.Empty, "32", "28,64", string.Empty, "8", "16", "24", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "35", "20", "20", "20", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "5", "8", "10", "r");
            tRefMapData.MAP_Dic.Add(mapData_76.gid, mapData_76);

            MAP_ITEM mapData_77 = new MAP_ITEM("78", "490", string.Empty, string.Empty, string.Empty, "55,75,21,41", string.Empty, "10,20,30,40,50", "5,15", "25,35", "45", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "95", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "5", "10", "10", "u");
            tRefMapData.MAP_Dic.Add(mapData_77.gid, mapData_77);

            MAP_ITEM mapData_78 = new MAP_ITEM("79", "495", string.Empty, string.Empty, string.Empty, "31,64", "21", "5,10,15,20,25,30,35", "16,26", "11", "12", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "65", "20", string.Empty, string.Empty, string.Empty, string.Empty, "15", string.Empty, string.Empty, string.Empty, string.Empty, "10", "8", "d");
            tRefMapData.MAP_Dic.Add(mapData_78.gid, mapData_78);

            // Level "80", fee "500", type "diagonal8x8", is the last of the eighty entries added
            // to MAP_Dic.
            MAP_ITEM mapData_79 = new MAP_ITEM("80", "500", "37", "49", string.Empty, "26,36,50", string.Empty, "1,3,7", string.Empty, "10", "16", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "82", string.Empty, string.Empty, string.Empty, string.Empty, "10", "5", "10", "5", string.Empty, string.Empty, "8", "8", "diagonal8x8");
            tRefMapData.MAP_Dic.Add(mapData_79.gid, mapData_79);
            
            // The table is written before the version record. If the version write does not
            // happen, the next Init_MAP still sees the old counter, so the table is simply built
            // and saved again.
            Save_MAP(tRefMapData);
            {
                // Sets the counter to the build value itself, not to a maximum of the two. A
                // stored counter higher than BuildSet.map_ver is lowered when a missing MAP entry
                // forces the rebuild.
                tVersionInfo.map = BuildSet.map_ver;
                Save_VERSION(tVersionInfo);
            }            
        }
    }

    /// <summary>
    /// Reads the JSON string and builds a new MAP from it on every call. Edits to the returned
    /// object are stored only when passed back to Save_MAP, and a missing entry is not handled
    /// here.
    /// </summary>
    public static MAP Load_MAP()
    {
        return JsonFx.Json.JsonReader.Deserialize<MAP>(ES2.Load<string>(DefineKey.FileName_MAP));
    }

    /// <summary>
    /// Serialises the whole MAP, dictionary included, and replaces the stored string. There is no
    /// partial update of single levels.
    /// </summary>
    public static void Save_MAP(MAP info)
    {
        ES2.Save<string>(JsonFx.Json.JsonWriter.Serialize(info), DefineKey.FileName_MAP);
    }

    /// <summary>
    /// Packs ten values into a SKILLS whose keys are the strings "0" to "9", in argument order.
    /// Example: CreateNewSkills(2, 2, 2, 1, 1, 2, 1, 1, 1, 1) yields "0"→2, "3"→1 and "9"→1. The
    /// count is fixed at ten, independent of BuildSet.maxSkills.
    /// </summary>
    private static SKILLS CreateNewSkills(int val0, int val1, int val2, int val3, int val4, 
                                          int val5, int val6, int val7, int val8, int val9)
    {
        SKILLS newInfo = new SKILLS();
        newInfo.SKILLS_Dic = new Dictionary<string, int>
        {
            { "0", val0 },
            { "1", val1 },
            { "2", val2 },
            { "3", val3 },
            { "4", val4 },
            { "5", val5 },
            { "6", val6 },
            { "7", val7 },
            { "8", val8 },
            { "9", val9 }
        };

        return newInfo;
    }

    /// <summary>
    /// Builds the enemy skill table as eight tiers keyed "1" to "8", each holding ten skill values.
    /// It follows the same rebuild rule as Init_MAP, using the enemy_skill counter and
    /// BuildSet.enemy_skill_ver. Across the tiers no value is lower than the same skill in the tier
    /// before. Example: skill "0" rises 2, 3, 4, 5, 6, 7, 8, 8 from tier 1 to tier 8.
    /// </summary>
    public static void Init_ENEMY_SKILLS()
    {
        // Reads the version record with no existence check, so Init_VERSION has to have run first,
        // as for Init_MAP.
        VERSION tVersionInfo = Load_VERSION();

        // Rebuilds when the stored enemy_skill counter is below the build value or the entry is
        // missing. Example: stored 2 and build 3 means a rebuild; both 3 with the entry present
        // means nothing is written.
        if (tVersionInfo.enemy_skill < BuildSet.enemy_skill_ver || !ES2.Exists(DefineKey.FileName_ENEMY_SKILLS))
        {
            ENEMY_SKILLS tRefEnemySkills = new ENEMY_SKILLS();

            // Tier keys are strings starting at "1", while the skill keys inside each tier start
            // at "0".
            tRefEnemySkills.ENEMY_SKILLS_Dic = new Dictionary<string, SKILLS>();

            // Tier 1 is the weakest table: only skills "0", "1", "2" and "5" are 2, and the rest
            // are 1.
            SKILLS tSkills_1 = CreateNewSkills(2, 2, 2, 1, 1, 2, 1, 1, 1, 1);
            tRefEnemySkills.ENEMY_SKILLS_Dic.Add("1", tSkills_1);

            SKILLS tSkills_2 = CreateNewSkills(3, 3, 3, 1, 1, 3, 2, 2, 1, 2);
            tRefEnemySkills.ENEMY_SKILLS_Dic.Add("2", tSkills_2);

            SKILLS tSkills_3 = CreateNewSkills(4, 4, 3, 2, 1, 4, 3, 3, 2, 3);
            tRefEnemySkills.ENEMY_SKILLS_Dic.Add("3", tSkills_3);

            // Tier 4 raises skill "3" from 2 to 4 and skill "2" from 3 to 5, the largest
            // single-tier jumps in the table.
            SKILLS tSkills_4 = CreateNewSkills(5, 5, 5, 4, 3, 4, 4, 4, 3, 4);
            tRefEnemySkills.ENEMY_SKILLS_Dic.Add("4", tSkills_4);

            SKILLS tSkills_5 = CreateNewSkills( 6, 6, 6, 5, 4, 5, 5, 4, 4, 4);
            tRefEnemySkills.ENEMY_SKILLS_Dic.Add("5", tSkills_5);

            SKILLS tSkills_6 = CreateNewSkills(7, 6, 6, 5, 5, 5, 5, 5, 4, 5);
            tRefEnemySkills.ENEMY_SKILLS_Dic.Add("6", tSkills_6);

            SKILLS tSkills_7 = CreateNewSkills(8, 7, 7, 6, 6, 6, 6, 6, 5, 5);
            tRefEnemySkills.ENEMY_SKILLS_Dic.Add("7", tSkills_7);

            // Tier 8 differs from tier 7 only in skills 3 to 6 (6,6,6,6 becomes 7,7,7,7).
            // Skills 0–2 and 7–9 are unchanged.
            SKILLS tSkills_8 = CreateNewSkills(8, 7, 7, 7, 7, 7, 7, 6, 5, 5);
            tRefEnemySkills.ENEMY_SKILLS_Dic.Add("8", tSkills_8);

            // The enemy table is saved before the version counter, the same order as in Init_MAP.
            // If the counter is not written, the next call rebuilds again.
            Save_ENEMY_SKILLS(tRefEnemySkills);

            tVersionInfo.enemy_skill = BuildSet.enemy_skill_ver;
            Save_VERSION(tVersionInfo);
        }
    }

    /// <summary>
    /// Deserialises a new ENEMY_SKILLS from the stored string on each call. A missing entry is not
    /// checked, so Init_ENEMY_SKILLS must have run first.
    /// </summary>
    public static ENEMY_SKILLS Load_ENEMY_SKILLS()
    {
        return JsonFx.Json.JsonReader.Deserialize<ENEMY_SKILLS>(ES2.Load<string>(DefineKey.FileName_ENEMY_SKILLS));
    }

    /// <summary>
    /// Writes the full tier table as one JSON string, replacing the previous one.
    /// </summary>
    public static void Save_ENEMY_SKILLS(ENEMY_SKILLS info)
    {
        ES2.Save<string>(JsonFx.Json.JsonWriter.Serialize(info), DefineKey.FileName_ENEMY_SKILLS);
    }

    /// <summary>
    /// Creates the player skill table on first run with BuildSet.maxSkills entries at level 1. It
    /// then tops up any later-added skill keys, and it saves on every call. There is no version
    /// check here, so stored skill levels survive; only keys that are absent get a value. Through
    /// Save_SKILLS each call also refreshes GameData.skillsData and GameData.totalLevel.
    /// </summary>
    public static void Init_SKILLS()
    {
        if (!ES2.Exists(DefineKey.FileName_SKILLS))
        {
            SKILLS tRefSkills = new SKILLS();
            tRefSkills.SKILLS_Dic = new Dictionary<string, int>();

            // Keys are i.ToString(), "0" up to maxSkills − 1, each set to 1. With maxSkills 10
            // this gives "0" to "9".
            for (int i = 0; i < BuildSet.maxSkills; ++i)
            {
                tRefSkills.SKILLS_Dic.Add(i.ToString(), 1);
            }

            Save_SKILLS(tRefSkills);
        }

        //for new skills
        SKILLS tRefSkillsTemp = Load_SKILLS();

        // Merges new skills into a stored table. Example: if the saved table has keys "0" to "7"
        // and maxSkills is 10, "8" and "9" are added at 1 and keys "0" to "7" keep their levels.
        // Keys at or beyond maxSkills that are already stored are left in place.
        for (int i = 0; i < BuildSet.maxSkills; ++i)
        {
            // The ContainsKey check prevents Dictionary.Add from throwing on keys the stored table
            // already has.
            if (!tRefSkillsTemp.SKILLS_Dic.ContainsKey(i.ToString()))
            {
                tRefSkillsTemp.SKILLS_Dic.Add(i.ToString(), 1);
            }
        }

        // Runs even when nothing was added, so GameData is filled from storage on every
        // Init_SKILLS call.
        Save_SKILLS(tRefSkillsTemp);
    }

    /// <summary>
    /// Builds a new SKILLS from the stored JSON. Unlike Save_SKILLS, loading does not update
    /// GameData.
    /// </summary>
    public static SKILLS Load_SKILLS()
    {
        return JsonFx.Json.JsonReader.Deserialize<SKILLS>(ES2.Load<string>(DefineKey.FileName_SKILLS));
    }

    /// <summary>
    /// Updates the in-memory copy first, then writes storage. GameData.skillsData becomes the very
    /// dictionary passed in, not a copy, so later edits to info.SKILLS_Dic are visible through
    /// GameData before the next save.
    /// </summary>
    public static void Save_SKILLS(SKILLS info)
    {
        GameData.skillsData = info.SKILLS_Dic;
        // Recomputed from the dictionary just assigned, so skillsData and totalLevel change
        // together on every skill save.
        GameData.totalLevel = GameUtils.GetTotalLevel(GameData.skillsData);
        
        // The JSON write comes after the in-memory update, so GameData reflects the new skills
        // even if the write does not complete.
        ES2.Save<string>(JsonFx.Json.JsonWriter.Serialize(info), DefineKey.FileName_SKILLS);
    }

    /// <summary>
    /// Creates the version record only when it is absent. It never resets existing counters, so
    /// Init_MAP and Init_ENEMY_SKILLS compare against what they last wrote.
    /// </summary>
    public static void Init_VERSION()
    {
        if (!ES2.Exists(DefineKey.FileName_VERSION))
        {
            VERSION tRefVersion = new VERSION();
            // Both counters start at 9000. Init_MAP and Init_ENEMY_SKILLS rebuild their tables
            // only if the matching BuildSet value is above this or their own entry is missing.
            tRefVersion.map = 9000;
            tRefVersion.enemy_skill = 9000;

            Save_VERSION(tRefVersion);
        }
    }

    /// <summary>
    /// Deserialises the stored version record. It is read by Init_MAP and Init_ENEMY_SKILLS, which
    /// depend on this entry existing.
    /// </summary>
    public static VERSION Load_VERSION()
    {
        return JsonFx.Json.JsonReader.Deserialize<VERSION>(ES2.Load<string>(DefineKey.FileName_VERSION));
    }

    /// <summary>
    /// Writes the whole VERSION object. Init_MAP and Init_ENEMY_SKILLS each load it, change one
    /// counter and save it back, so both counters are kept.
    /// </summary>
    public static void Save_VERSION(VERSION info)
    {
        ES2.Save<string>(JsonFx.Json.JsonWriter.Serialize(info), DefineKey.FileName_VERSION);
    }
}
