/*
 * Checks the scratch card and the showroom in the main scene. The first tap on a scratch charges
 * three coins, the next taps uncover the five covers in turn, and a final tap covers the card
 * again and pays by how many of the three lucky images are gold. Showroom items are bought once,
 * refused when already owned or too dear, and stay shown after a restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScratchShopTests
{
	static int Golds()
	{
		return new[] { "LuckyImg1", "LuckyImg2", "LuckyImg3" }.Count(n => GameObject.Find(n).GetComponent<Image>().sprite.name == "Gold");
	}

	static bool Covered(int i) { return GameObject.Find("scratch" + i).GetComponent<Image>().enabled; }

	[Fact]
	public void ScratchCardCostsThreeOnceUncoversAndPaysByGoldCount()
	{
		Game.Start("main", ("TotalMoney", "100000"));
		Game.Do("tap Btn1");
		// Payout indexed by gold count: none pays 0, one pays 3, two pay 10, three pay 1000.
		var pay = new long[] { 0, 3, 10, 1000 };
		var seen = new bool[4];
		// Up to 3000 cards are played until each gold count has come up at least once.
		for (int card = 0; card < 3000 && seen.Contains(false); card++)
		{
			long before = long.Parse(PlayerPrefs.GetString("TotalMoney"));
			Program.Execute("tap BtnScratch");
			Assert.Equal(before - 3, long.Parse(PlayerPrefs.GetString("TotalMoney")));
			int golds = Golds();
			for (int i = 1; i < 6; i++) Program.Execute("tap BtnScratch");
			Assert.False(Covered(5));
			// The seventh tap pays out and covers the card again.
			Program.Execute("tap BtnScratch");
			Assert.True(Covered(0) && Covered(5));
			Assert.Equal(before - 3 + pay[golds], long.Parse(PlayerPrefs.GetString("TotalMoney")));
			// The first win of each size queues the payout in PendingUploadCoin and shows the
			// coin.
			if (golds > 0 && !seen[golds])
			{
				Assert.Equal(pay[golds].ToString(), PlayerPrefs.GetString("PendingUploadCoin"));
				Game.Run(0.1f);
				Assert.True(Game.Active("TopCanvas/Coin"));
			}
			seen[golds] = true;
		}
		Assert.DoesNotContain(false, seen);
	}

	[Fact]
	public void ScratchIsRefusedWithFewerThanThreeCoins()
	{
		Game.Start("main", ("TotalMoney", "2"));
		Game.Do("tap Btn1", "tap BtnScratch");
		Assert.Equal("Not Enough Coin!", Game.Text("Text_TotalWon"));
		Assert.Equal("2", PlayerPrefs.GetString("TotalMoney"));
		Assert.True(Covered(0));
	}

	[Fact]
	public void ShowroomBuysOnceRefusesAndShowsOwnedItemsAgain()
	{
		Game.Start("main", ("TotalMoney", "2500"));
		Game.Do("tap Btn5", "tap BtnBuyItem1");
		Assert.True(Game.Active("item1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Item1"));
		Assert.Equal("500", Game.Text("TopCanvas/TotalMoney"));
		Assert.Equal("-2000", Game.Text("Text_TotalWon"));
		Game.Do("tap BtnBuyItem1");
		Assert.Equal("Owened!", Game.Text("Text_TotalWon"));
		Game.Do("tap BtnBuyItem2");
		Assert.Equal("Not Enough Coin!", Game.Text("Text_TotalWon"));
		Assert.False(Game.Active("item2"));
		Assert.Equal("500", PlayerPrefs.GetString("TotalMoney"));

		Game.Restart("main");
		Game.Do("tap Btn5");
		Assert.True(Game.Active("item1"));
	}
}
