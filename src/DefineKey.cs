/// <summary>
/// Easy Save 2 keys. A changed value loses the saved entry, so they must stay as they are.
/// </summary>
public static class DefineKey
{
	public const string FileName_COIN = "COIN";
	/// <summary>
	/// The highest level unlocked, the one the world map starts from; it reaches 81 once the last
	/// level is won, which is why GameUtils clamps every conversion to level 80.
	/// </summary>
	public const string FileName_GID = "GID";
	public const string FileName_POTION = "POTION";
	/// <summary>
	/// GameUtils.PlusConsecutiveLostCount raises this by one per loss and InitConsecutiveLostCount
	/// sets it back to 0.
	/// </summary>
	public const string FileName_CONSECUTIVE_LOST_COUNT = "CONSECUTIVE_LOST_COUNT";

	public const string FileName_FREE_COIN_TIME_SMALL = "FREE_COIN_TIME_SMALL";
	public const string FileName_FREE_COIN_TIME_LARGE = "FREE_COIN_TIME_LARGE";
	public const string FileName_FREE_POTION_TIME_SMALL = "FREE_POTION_TIME_SMALL";
	public const string FileName_FREE_POTION_TIME_LARGE = "FREE_POTION_TIME_LARGE";

	public const string FileName_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL = "LAST_REFILL_TIME_FOR_FREE_COIN_SMALL";
	public const string FileName_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE = "LAST_REFILL_TIME_FOR_FREE_COIN_LARGE";
	public const string FileName_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL = "LAST_REFILL_TIME_FOR_FREE_POTION_SMALL";
	public const string FileName_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE = "LAST_REFILL_TIME_FOR_FREE_POTION_LARGE";

	/// <summary>
	/// The level table GameUtils.GetGameFee reads through MAP_Dic, keyed by the level as a string;
	/// it and ENEMY_SKILLS are rebuilt when BuildSet's versions exceed the stored VERSION record.
	/// </summary>
	public const string FileName_MAP = "MAP";
	public const string FileName_ENEMY_SKILLS = "ENEMY_SKILLS";
	/// <summary>
	/// Skill levels under keys "0" to "9", the values GameUtils.GetTotalLevel sums.
	/// </summary>
	public const string FileName_SKILLS = "SKILLS";
	public const string FileName_VERSION = "VERSION";

	public const string FileName_SHUFFLE_TUTORIAL_COUNT = "SHUFFLE_TUTORIAL_COUNT";
	public const string FileName_UPGRADE_TUTORIAL_COUNT = "UPGRADE_TUTORIAL_COUNT";
	public const string FileName_BOOSTER_TUTORIAL_COUNT = "BOOSTER_TUTORIAL_COUNT";
	public const string FileName_SLOT_TUTORIAL_COUNT = "SLOT_TUTORIAL_COUNT";
}
