/*
 * Drives the coin shop, the potion shop, the skill and enemy skill popups and the settings quit
 * through TestGame, which clicks handlers by object and method name and lets game time pass. A
 * fresh game holds 1000 coins and 7 potions, and most tests open the world map at GID 13 first.
 * Spending shows at once, but credited coins and potions arrive only after the reward icons land,
 * so each test waits 3 seconds before it checks totals. Coin rewards are counted in multiples of
 * the headmost level's fee, and the free rows depend on the saved refill times.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// These are the names the opened shop popups carry, which Click and Text look up.
	/// </summary>
	const string CoinShop = "CoinsPopup_Edited(Clone)";
	const string PotionShop = "PotionsPopup_Edited(Clone)";

	/// <summary>
	/// Makes every free box due as the game does after a long absence: last refills long ago,
	/// then the timers are recomputed when focus returns.
	/// </summary>
	static void FreeBoxesDue()
	{
		// Sets each of the four boxes' last refill to the current time minus 100000 seconds.
		TestGame.RefilledSecondsAgo(100000, 100000, 100000, 100000);
		// Losing and then regaining focus makes the game recompute its timers from those saved
		// times, so the boxes show as due.
		Engine.Focus(false);
		Engine.Focus(true);
	}

	/// <summary>
	/// Parses the fee string the game reports for the level the saved GID names.
	/// </summary>
	static int HeadmostFee() { return int.Parse(GameUtils.GetHeadmostLevelGameFee()); }

	// ### Coin shop

	[Fact]
	public void CoinShopFreeRowPaysWhenTheIconsLandAndRestartsItsTimer()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			FreeBoxesDue();
			game.Click("CoinAddButton", "OpenPopup");
			// A due box's label is exactly "Free".
			Assert.Equal("Free", TestGame.Text("item2/BuyButton/PriceText"));

			game.Click(CoinShop, "OnClickItem_3");
			// The large box's timer restarts at its full wait on the click, while the coins stay
			// at 1000 until the icons land: two fees 3 seconds later.
			Assert.Equal(GameDefine.freeCoinLargeWaitingTime, LocalDataManager.Load_FREE_COIN_TIME_LARGE());
			Assert.Equal(1000, LocalDataManager.Load_COIN());
			game.Wait(3);
			Assert.Equal(1000 + 2 * HeadmostFee(), LocalDataManager.Load_COIN());
		}
	}

	[Fact]
	public void CoinShopSellsCoinsForPotions()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			LocalDataManager.Save_POTION(25);
			game.Click("CoinAddButton", "OpenPopup");
			// This row trades 20 potions, taking 25 down to 5 at once, for 22 fees that arrive
			// with the icons.
			game.Click(CoinShop, "OnClickItem_5");
			Assert.Equal(5, LocalDataManager.Load_POTION());
			Assert.Equal("5", TestGame.Text("UserPotions/InfoText"));
			game.Wait(3);
			Assert.Equal(1000 + 22 * HeadmostFee(), LocalDataManager.Load_COIN());
		}
	}

	[Fact]
	public void CoinsForPotionsWithTooFewPotionsOpensThePotionShop()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Click("CoinAddButton", "OpenPopup");
			// This row costs 10 potions, as the flying-icons test shows, so 7 is too few: the
			// potion shop opens and neither total moves.
			game.Click(CoinShop, "OnClickItem_4");
			game.Wait(3);
			Assert.NotNull(TestGame.Popup<PotionsPopup_Edited>());
			Assert.Equal(7, LocalDataManager.Load_POTION());
			Assert.Equal(1000, LocalDataManager.Load_COIN());
		}
	}

	[Fact]
	public void CoinShopAdRowDoesNothingWithoutAReadyAd()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Click("CoinAddButton", "OpenPopup");
			// Collects the engine log, so the test can check that no ad playback was started.
			var log = new StringWriter();
			Engine.Log = log;
			game.Click(CoinShop, "OnClickItem_1");
			game.Wait(3);
			Assert.DoesNotContain("[Ads] Play", log.ToString());
			Assert.Equal(1000, LocalDataManager.Load_COIN());
		}
	}

	// ### Potion shop

	[Fact]
	public void PotionShopFreeRowPaysWhenTheIconsLandAndRestartsItsTimer()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			FreeBoxesDue();
			game.Click("PotionAddButton", "OpenPopup");
			game.Click(PotionShop, "OnClickItem_2");
			Assert.Equal(GameDefine.freePotionSmallWaitingTime, LocalDataManager.Load_FREE_POTION_TIME_SMALL());
			game.Wait(3);
			// The small free potion box adds 2, taking 7 to 9.
			Assert.Equal(9, LocalDataManager.Load_POTION());
			Assert.Equal("9", TestGame.Text("UserPotions/InfoText"));
		}
	}

	[Fact]
	public void PotionPackIsCreditedOnlyWhenTheStorePays()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Click("PotionAddButton", "OpenPopup");
			game.Click(PotionShop, "OnClickItem_5");
			game.Wait(3);
			Assert.Equal(7, LocalDataManager.Load_POTION());

			// Until this point the store does not pay, so the click above credited nothing. From
			// here the same row adds 72 potions.
			UnityPurchasing.PayForTests(true);
			game.Click(PotionShop, "OnClickItem_5");
			game.Wait(3);
			Assert.Equal(7 + 72, LocalDataManager.Load_POTION());
		}
	}

	// ### Skill upgrade

	[Fact]
	public void SkillUpgradeCostsCoinsRaisesTheSkillAndShowsSuccess()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Click("UpgradeButton", "OnClick");
			Assert.Equal("Skill Upgrade", TestGame.Text("titleText"));
			game.Click("Item_3", "OnClick");
			// Raising skill 3 from level 1 to level 2 costs 100 coins, leaving 1000 at 900.
			Assert.Equal("100", TestGame.Text("ProceduralSelect(Clone)/priceText"));

			game.Click("ProceduralSelect(Clone)", "OnClick");
			Assert.Equal(2, LocalDataManager.Load_SKILLS().SKILLS_Dic["3"]);
			Assert.Equal(900, LocalDataManager.Load_COIN());
			Assert.Equal("Lv.2", TestGame.Text("Item_3/ProceduralFore/LevelText"));
			Assert.NotNull(TestGame.Popup<UpgradeSuccessPopup>());
			Assert.Equal("Lv. 2", TestGame.Text("levelText"));
		}
	}

	[Fact]
	public void SkillUpgradeWithTooFewCoinsOpensTheCoinShop()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			// This is one coin short of the upgrade's price of 100.
			LocalDataManager.Save_COIN(99);
			game.Click("UpgradeButton", "OnClick");
			game.Click("Item_3", "OnClick");
			game.Click("ProceduralSelect(Clone)", "OnClick");
			Assert.NotNull(TestGame.Popup<CoinsPopup_Edited>());
			Assert.Null(TestGame.Popup<UpgradeSuccessPopup>());
			Assert.Equal(1, LocalDataManager.Load_SKILLS().SKILLS_Dic["3"]);
			Assert.Equal(99, LocalDataManager.Load_COIN());
		}
	}

	[Fact]
	public void EnemySkillsShowTheChosenLevelsWorldAndCannotBeBought()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			// Level 25 lies in world 3, since ten levels make a world.
			game.Click("WorldMap", "OnClickLevelBall", 25);
			game.Click("EnemyUpgradeButton", "OnClick");
			Assert.Equal("Enemy Skills", TestGame.Text("titleText"));
			Assert.Equal("Lv.4", TestGame.Text("Item_0/ProceduralFore/LevelText"));	// world 3's skill "0"
			game.Click("Item_2", "OnClick");
			// Enemy skills open no purchase popup.
			Assert.Null(GameObject.Find("ProceduralSelect(Clone)"));
		}
	}

	// ### Settings

	[Fact]
	public void SettingsQuitOpensTheWorldMapQuitPopup()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Click("SettingsButton", "OpenPopup");
			game.Click("PopupSettingGamePlay(Clone)", "OnClickQuit");
			// The short wait lets the settings popup close and the quit popup open.
			game.Wait(0.1f);
			Assert.Null(TestGame.Popup<PopupSettingGamePlay>());
			Assert.Equal("Go To Title", TestGame.Text("headlineText"));
		}
	}

	[Fact]
	public void SettingsQuitOpensTheMatchQuitPopup()
	{
		using (var game = new TestGame()) {
			game.Match(2);
			game.Click("SettingsButton", "OpenPopup");
			game.Click("PopupSettingGamePlay(Clone)", "OnClickQuit");
			game.Wait(0.1f);
			Assert.Null(TestGame.Popup<PopupSettingGamePlay>());
			Assert.NotNull(TestGame.Popup<PopupQuitGamePlay>());
		}
	}

	// ### Rules the jobs rest on

	[Fact]
	public void CoinShopIgnoresBuyingAndClosingWhileIconsFly()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			LocalDataManager.Save_POTION(25);
			game.Click("CoinAddButton", "OpenPopup");
			game.Click(CoinShop, "OnClickItem_4");
			// The repeated buy and the close come while the icons still fly, so both are ignored.
			// Only one trade happens: 25 potions become 15 and 10 fees are added, and the shop
			// stays open.
			game.Click(CoinShop, "OnClickItem_4");
			game.Click(CoinShop, "CoinsPopup_Edited.Close");
			game.Wait(0.1f);
			game.Wait(3);
			Assert.Equal(15, LocalDataManager.Load_POTION());
			Assert.Equal(1000 + 10 * HeadmostFee(), LocalDataManager.Load_COIN());
			Assert.NotNull(TestGame.Popup<CoinsPopup_Edited>());
		}
	}

	[Fact]
	public void FreeRowsWaitWhileTheirTimersRun()
	{
		using (var game = new TestGame()) {
			game.WorldMapAt(13);
			game.Click("CoinAddButton", "OpenPopup");
			// On a fresh start the free timers are running, so the label shows a countdown
			// instead.
			Assert.NotEqual("Free", TestGame.Text(CoinShop + "/item1/BuyButton/PriceText"));
			game.Click(CoinShop, "OnClickItem_2");
			game.Click(CoinShop, "OnClickItem_3");
			game.Click("PotionAddButton", "OpenPopup");
			game.Click(PotionShop, "OnClickItem_2");
			game.Click(PotionShop, "OnClickItem_3");
			game.Wait(3);
			// Clicking every free row while its timer runs pays nothing.
			Assert.Equal(1000, LocalDataManager.Load_COIN());
			Assert.Equal(7, LocalDataManager.Load_POTION());
		}
	}
}
