/// <summary>
/// Build settings. A new VERSION record starts at 9000, so raising map_ver or enemy_skill_ver
/// above the stored value rebuilds that table on the next launch.
/// </summary>
public static class BuildSet
{
	public const bool LOG_ENABLED = true;

	public const int map_ver = 9000;
	public const int enemy_skill_ver = 9000;

	public const int maxSkills = 10;	// skill keys "0".."9"
	public const int maxStage = 8;	// 8 worlds of 10 levels
}
