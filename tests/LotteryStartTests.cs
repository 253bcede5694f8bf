/*
 * Startup and tab checks for the main lottery scene. The first start seeds 500 coins and a 3000000
 * jackpot, shows the 4D board and sets IsReload to -1; later starts keep the saved coins and show
 * the 3D board. Tab buttons switch views and write BetMode and Tabposition.
 */
using UnityEngine;
using Xunit;

public class LotteryStartTests
{
	[Fact]
	public void FirstStartShowsCoinsAnd4DBoardThenSecondStartShows3DAndKeepsCoins()
	{
		Game.Start("main");
		Assert.Equal("500", Game.Text("TopCanvas/TotalMoney"));
		Assert.Equal("3000000", PlayerPrefs.GetString("Jackport"));
		Assert.Equal("", PlayerPrefs.GetString("betlist1"));
		Assert.True(Game.Active("BetBoard4D"));
		Assert.False(Game.Active("BetBoard"));
		Assert.Equal(-1, PlayerPrefs.GetInt("IsReload"));

		PlayerPrefs.SetString("TotalMoney", "321");
		// Restart keeps PlayerPrefs, so the 321 set just before is what the second start shows.
		Game.Restart("main");
		Assert.Equal("321", Game.Text("TopCanvas/TotalMoney"));
		Assert.True(Game.Active("BetBoard"));
		Assert.False(Game.Active("BetBoard4D"));
	}

	[Fact]
	public void TabsSwitchViewsAndSaveBetMode()
	{
		Game.Start("main");
		Game.Do("tap Btn3");
		Assert.True(Game.Active("BetListScrollView"));
		Assert.Equal(1, PlayerPrefs.GetInt("BetMode"));
		Assert.Equal(3, PlayerPrefs.GetInt("Tabposition"));
		Game.Do("tap Btn4");
		Assert.True(Game.Active("BetBoard4D"));
		Assert.Equal(0, PlayerPrefs.GetInt("BetMode"));
		Game.Do("tap Btn1");
		Assert.True(Game.Active("ScratchCanvas"));
		Assert.False(Game.Shown("RollerCanvas"));
		Game.Do("tap Btn5");
		Assert.True(Game.Active("ShopCanvas"));
		Assert.Equal(-1, PlayerPrefs.GetInt("BetMode"));
		Assert.Equal(5, PlayerPrefs.GetInt("Tabposition"));
	}

	[Fact]
	public void TabDuringDrawReloadsMainWithBetModeAsIsReload()
	{
		Game.Start("main");
		Game.Do("tap Btn4");
		// Marking a draw in progress makes the next tab tap reload main. The scene then opens with
		// the view BetMode names, here 0 from Btn4.
		PlayerPrefs.SetInt("IsDrawing", 1);
		Game.Do("tap Btn3");
		Game.Run(0.1f);
		Assert.True(Game.Active("BetBoard4D"));
		Assert.Equal(0, PlayerPrefs.GetInt("BetMode"));
	}
}
