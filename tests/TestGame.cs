using System;
using System.IO;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start program does, in a fresh data folder, and gives the input a
/// player gives: scenes load through SceneManager, time passes frame by frame.
/// </summary>
public sealed class TestGame : IDisposable
{
	readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public TestGame()
	{
		Engine.Reset(dataPath);
		Engine.Log = TextWriter.Null;
		UnityEngine.Random.InitState(7);
		// Static state a new process would start with.
		GameData.currentPlayLevel = 1;
		GameData.currentViewStage = 1;
		GameData.worldMapState = WorldMapState.GID_FOCUS;
		GameData.freeFocusState = FreeFocusState.AFTER_GAMEPLAY;
		GameData.needLevelPopup = false;
		RecordManager.hasReplay = false;
		PopupManager.ClearAllPopups();
		NotificationManager.CancelAll();
		UnityPurchasing.PayForTests(false);
		if (Everyplay.IsRecording()) {
			Everyplay.StopRecording();
		}
	}

	public void Dispose()
	{
		// The game's code threw nothing that Unity would have logged and survived.
		Exception[] errors = Engine.Errors.ToArray();
		Engine.Reset();
		if (Directory.Exists(dataPath)) {
			Directory.Delete(dataPath, true);
		}
		Assert.Empty(errors);
	}

	public static string Scene { get { return SceneManager.GetActiveScene().name; } }

	/// <summary>Loads a scene and runs its first frame.</summary>
	public void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Step();
	}

	public void Wait(float seconds) { Engine.Advance(seconds); }

	/// <summary>Lets time pass until the condition holds (at most a minute of game time).</summary>
	public void WaitUntil(Func<bool> condition)
	{
		for (int i = 0; i < 600 && !condition(); i++) {
			Wait(0.1f);
		}
		Assert.True(condition());
	}

	public void Key(KeyCode key)
	{
		Engine.PressKey(key);
		Engine.Step();
	}

	public void Click(string objectName, string method, int arg = 0)
	{
		Assert.True(Engine.Click(objectName, method, arg), "no handler " + objectName + "." + method);
		Engine.Step();
	}

	/// <summary>The visible text of the object at the path's end, or null.</summary>
	public static string Text(string pathEnd)
	{
		return Engine.VisibleTexts().Where(t => t.Key.EndsWith(pathEnd)).Select(t => t.Value).FirstOrDefault();
	}

	/// <summary>Saves the free boxes' last refills as that many seconds of wall clock ago.</summary>
	public static void RefilledSecondsAgo(int coinSmall, int coinLarge, int potionSmall, int potionLarge)
	{
		int now = GameUtils.GetNowTime();
		LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL(now - coinSmall);
		LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE(now - coinLarge);
		LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL(now - potionSmall);
		LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE(now - potionLarge);
	}

	/// <summary>The open popup's component, or null.</summary>
	public static T Popup<T>() { return PopupManager.GetPopup<T>(); }

	/// <summary>World map, from a fresh start, with the saved progress set to the given GID.</summary>
	public void WorldMapAt(int gid)
	{
		Load("Title");
		LocalDataManager.Save_GID(gid);
		Load("WorldMap");
	}

	/// <summary>A match of the level, loaded as the play popup's Play does, with its deal done.</summary>
	public void Match(int level)
	{
		Load("Title");
		GameData.currentPlayLevel = level;
		Load("GamePlay");
		Wait(15);
		Assert.Equal(TurnType.WaitingUser, GameData.currentTurnType);
	}

	/// <summary>Plays the user's count buttons until the board is empty and the match ends.</summary>
	public void PlayOut(string button = "SelectButton_3")
	{
		for (int turn = 0; turn < 200 && GameData.currentTurnType != TurnType.GameEnding; turn++) {
			if (GameData.currentTurnType == TurnType.WaitingUser) {
				Click(button, "OnPointerDown");
			}
			Wait(1);
		}
		Assert.Equal(TurnType.GameEnding, GameData.currentTurnType);
	}
}
