using UnityEngine;

/// <summary>
/// Root components of the GamePlay and WorldMap scenes. Each is found on first use, so it works
/// from other objects' Awake, and found again once a scene load has destroyed the cached one.
/// Returns null in a scene without that root.
/// </summary>
public static class Core
{
	static GamePlay gamePlay;
	static WorldMap worldMap;

	public static GamePlay GamePlay()
	{
		if (gamePlay == null) {
			gamePlay = Object.FindObjectOfType<GamePlay>();
		}
		return gamePlay;
	}

	public static WorldMap WorldMap()
	{
		if (worldMap == null) {
			worldMap = Object.FindObjectOfType<WorldMap>();
		}
		return worldMap;
	}
}
