/*
 * Types key sequences on the lottery bet boards of the main scene and checks the stake charged,
 * the stored bet prefs, the rows shown and the refusal messages. "|" presses Bet, and a Del tap
 * clears the board before the next entry.
 */
using UnityEngine;
using Xunit;

public class LotteryBetTests
{
	[Fact]
	public void JackpotBetTakesStakeStoresAndShowsRow()
	{
		Game.Start("main", ("IsReload", 1));
		// Keys "1234567850" give two four-digit numbers and a stake of 50; the default money of
		// 500 drops to 450.
		Game.Keys("1234567850|");
		Assert.Equal("450", Game.Text("TopCanvas/TotalMoney"));
		Assert.Equal("-50", Game.Text("Text_TotalWon"));
		Assert.Equal("1234567850", PlayerPrefs.GetString("betlist1"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalBetlist"));
		Assert.Equal("1234", Game.Text("betlist1/bl11"));
		Assert.Equal("5678", Game.Text("betlist1/bl12"));
		Assert.Equal("50", Game.Text("betlist1/bl13"));
		Assert.Equal("????", Game.Text("BetBoard/FourD1"));
	}

	[Fact]
	public void JackpotBetRefusalsAndNoLeadingZeroStake()
	{
		Game.Start("main", ("IsReload", 1), ("TotalMoney", "100"));
		// The stake typed here is 1, below the minimum of 2, so the money is left at 100.
		Game.Keys("111122221|");
		Assert.Equal("Minumum Bet is 2!", Game.Text("Text_TotalWon"));
		Assert.Equal("100", PlayerPrefs.GetString("TotalMoney"));

		Game.Do("tap Del");
		// A leading 0 is dropped, so the stake is 500, more than the 100 held.
		Game.Keys("0500|");
		Assert.Equal("Not Enough Coin!", Game.Text("Text_TotalWon"));
		Assert.Equal("500", Game.Text("BetBoard/AmoutBet"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalBetlist"));

		// Setting the count to 30 makes the next bet hit the maximum.
		PlayerPrefs.SetInt("TotalBetlist", 30);
		Game.Do("tap Del");
		Game.Keys("2|");
		Assert.Equal("Reached Max Bet!", Game.Text("Text_TotalWon"));
		Assert.Equal("100", PlayerPrefs.GetString("TotalMoney"));
	}

	[Fact]
	public void FourDBetChargesBothStakesAndStoresFields()
	{
		Game.Start("main");
		// The first "|" ends the 1234 field and the second ends the 5 field; only the later "2|"
		// places the bet.
		Assert.DoesNotContain("Exception", Game.Output(() => Game.Keys("12345||")));
		Assert.Equal("500", PlayerPrefs.GetString("TotalMoney"));
		Game.Keys("2|");
		// Both stakes are charged: 500 - 5 - 2 = 493.
		Assert.Equal("493", Game.Text("TopCanvas/TotalMoney"));
		Assert.Equal("12345|2", PlayerPrefs.GetString("4dbetlist1"));
		Assert.Equal("1234", Game.Text("betlist1d/bl11d"));
		Assert.Equal("5", Game.Text("betlist1d/bl12d"));
		Assert.Equal("2", Game.Text("betlist1d/bl13d"));
		Assert.Equal(1, PlayerPrefs.GetInt("AnyBet4D"));

		PlayerPrefs.SetString("TotalMoney", "10");
		Game.Keys("123499|2|");
		Assert.Equal("Not Enough Coin!", Game.Text("Text_TotalWon"));
		Assert.Equal(1, PlayerPrefs.GetInt("4dTotalBetlist"));
		PlayerPrefs.SetInt("4dTotalBetlist", 30);
		Game.Keys("|");
		Assert.Equal("Reached Max Bet!", Game.Text("Text_TotalWon"));
	}

	[Fact]
	public void FourDDelRemovesTheLastWholeField()
	{
		Game.Start("main");
		// The fields are FourD1 9876 and FourD2 55, with a stake of 12 still being typed.
		Game.Keys("987655|12");
		Assert.Equal("12", Game.Text("BetBoard4D/AmoutBet"));
		Game.Do("tap Del");
		Assert.Equal("55", Game.Text("BetBoard4D/FourD2"));
		Assert.Equal("????", Game.Text("BetBoard4D/AmoutBet"));
		Game.Do("tap Del");
		Assert.Equal("9876", Game.Text("BetBoard4D/FourD1"));
		Assert.Equal("????", Game.Text("BetBoard4D/FourD2"));
		Game.Do("tap Del");
		Assert.Equal("????", Game.Text("BetBoard4D/FourD1"));
	}
}
