/*
 * Checks that the Logo scene is still shown after 2.5 seconds and has become Title by 3.5.
 */
using UnityEngine;
using Xunit;

public class LogoTitleTests
{
	[Fact]
	public void LogoHandsOverToTitleAfterItsWait()
	{
		using (var game = new TestGame()) {
			game.Load("Logo");
			game.Wait(2.5f);
			Assert.Equal("Logo", TestGame.Scene);
			game.Wait(1);
			Assert.Equal("Title", TestGame.Scene);
		}
	}
}
