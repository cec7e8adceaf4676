/*
 * Checks the game's background jobs: four free-box countdowns kept in LocalDataManager, how they
 * catch up with wall-clock time when focus returns, and the reminders NotificationManager
 * schedules on focus loss or quit and clears on return. Each test opens the world map through
 * WorldMapAt(13). It moves refill times with TestGame.RefilledSecondsAgo and focus with
 * Engine.Focus.
 */
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

public class BackgroundTests
{
	/// <summary>
	/// Fixed order: coin small, coin large, potion small, potion large. The index-based asserts and
	/// the four arguments of RefilledSecondsAgo follow this same order.
	/// </summary>
	static int[] Timers()
	{
		return new[] {
			LocalDataManager.Load_FREE_COIN_TIME_SMALL(), LocalDataManager.Load_FREE_COIN_TIME_LARGE(),
			LocalDataManager.Load_FREE_POTION_TIME_SMALL(), LocalDataManager.Load_FREE_POTION_TIME_LARGE() };
	}

	static string[] Messages() { return NotificationManager.Scheduled.Select(n => n.Message).ToArray(); }

	[Fact]
	public void FreeBoxTimersCountDownAndCatchUpWithTheClockWhenFocusReturns()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			int[] before = Timers();
			game.Wait(5);
			// Five simulated seconds take five off every timer, so the countdown runs on game
			// time.
			Assert.Equal(before.Select(t => t - 5), Timers());

			int[] counting = Timers();
			TestGame.RefilledSecondsAgo(1000, 2000, 3000, 4000);
			Engine.Focus(false);
			// While unfocused the timers stay put, even though their refill times were just
			// rewritten.
			Assert.Equal(counting, Timers());
			Engine.Focus(true);
			// On return each timer is its box's wait less the seconds since its refill. For coin
			// small, 10800 - 1000 gives 9800.
			int[] expected = { 10800 - 1000, 21600 - 2000, 28800 - 3000, 57600 - 4000 };
			int[] restored = Timers();
			for (int i = 0; i < 4; i++) {
				Assert.InRange(restored[i], expected[i] - 1, expected[i]);	// a wall-clock second may tick
			}
		}
	}

	[Fact]
	public void RemindersAreScheduledOnFocusLossAndQuitAndCancelledOnReturn()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			Engine.Focus(false);
			// Two reminders come in this order. The all-boxes one waits as long as the
			// potion-large timer, and the other waits waitingTimeDay3 seconds.
			Assert.Equal(new[] { "All of the free boxes are opened!", "Be a super rich!" }, Messages());
			Assert.Equal(TimeSpan.FromSeconds(LocalDataManager.Load_FREE_POTION_TIME_LARGE()), NotificationManager.Scheduled[0].Delay);
			Assert.Equal(TimeSpan.FromSeconds(GameDefine.waitingTimeDay3), NotificationManager.Scheduled[1].Delay);

			Engine.Focus(true);
			Assert.Empty(NotificationManager.Scheduled);

			// Quitting schedules the same two reminders as losing focus does.
			Engine.Quit();
			Assert.Equal(new[] { "All of the free boxes are opened!", "Be a super rich!" }, Messages());
		}
	}

	// ### Rules the jobs rest on

	[Fact]
	public void TimersStayWithinTheirWaitAndStopAtZero()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			// A negative value puts the potion-small refill in the future, as when the device
			// clock is set back.
			TestGame.RefilledSecondsAgo(100000, 100000, -100000, 100);
			Engine.Focus(true);
			game.Wait(3);
			int[] t = Timers();
			Assert.Equal(0, t[0]);	// long due: 0, and the countdown keeps it there
			Assert.Equal(0, t[1]);
			Assert.Equal(GameDefine.freePotionSmallWaitingTime - 3, t[2]);	// clock set back: never longer than the wait
			// Potion large was refilled 100 seconds ago, then 3 more seconds pass. That leaves its
			// wait less 103, or less 104 if a wall-clock second ticks.
			Assert.InRange(t[3], GameDefine.freePotionLargeWaitingTime - 104, GameDefine.freePotionLargeWaitingTime - 103);
		}
	}

	[Fact]
	public void TheAllBoxesReminderWaitsForTheLongestRunningBoxAndIsDroppedWhenAllAreOpen()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			TestGame.RefilledSecondsAgo(0, 100000, 100000, 57000);	// coin small runs longest, potion large nearly done
			Engine.Focus(true);
			Engine.Focus(false);
			// The all-boxes reminder takes the largest remaining timer, which here is coin small.
			Assert.Equal(TimeSpan.FromSeconds(LocalDataManager.Load_FREE_COIN_TIME_SMALL()), NotificationManager.Scheduled[0].Delay);

			TestGame.RefilledSecondsAgo(100000, 100000, 100000, 100000);
			Engine.Focus(true);
			Engine.Focus(false);
			// Once every box is open, the all-boxes reminder is left out and only the other one is
			// scheduled.
			Assert.Equal(new[] { "Be a super rich!" }, Messages());
		}
	}
}
