/// <summary>
/// Turn phases of a match. The first member is the default, so it must not be WaitingUser.
/// </summary>
public enum TurnType
{
	GameStarting, MapSetting, WaitingUser, User, WaitingComputer, Computer, GameWillEnd, GameEnding
}

/// <summary>
/// Board item kinds; GAME_END, GAME_END_2 and STEAL only tag coin credits.
/// </summary>
public enum CoinType
{
	COIN, DIAMOND, CANDY, SHIELD, SHUFFLE, RANDOM, CHUP, BOMB, GAME_END, GAME_END_2, STEAL
}

public enum PipeType
{
	NONE, HALF_RIGHT, HALF_LEFT, HALF_UP, HALF_DOWN, STRAIGHT_LANDSCAPE, STRAIGHT_PORTRAIT,
	BENT_LEFT_DOWN, BENT_LEFT_UP, BENT_RIGHT_DOWN, BENT_RIGHT_UP
}

public enum ButtonColor
{
	BLUE, GREEN, PINK, ROSE, YELLOW, GREY, PURPLE_LIGHT
}

/// <summary>
/// 1-3 are the counts, 4 the booster, 5 the shuffle.
/// </summary>
public enum SelectButtonType
{
	SELECT_1, SELECT_2, SELECT_3, SELECT_4, SELECT_5
}

public enum Direction
{
	LEFT, RIGHT, UP, DOWN
}

public enum Mark
{
	NONE, HEART, MUSICAL_NOTE, THINKING
}

public enum TileType
{
	DARK, LIGHT, PINK
}

public enum TextColor
{
	RED, GREEN, WHITE
}

public enum FreeFocusState
{
	AFTER_GAMEPLAY, STAGE_UP, STAGE_DOWN
}

public enum SlotButtonState
{
	UNABLE, SPIN, STOP
}

public enum UIEffect_Type
{
	COIN, POTION
}

public enum CharaterState
{
	NORMAL, CRY
}

public enum SceneType
{
	WORLD_MAP, GAME_PLAY
}

public enum WorldMapState
{
	GID_FOCUS, FREE_FOCUS
}
