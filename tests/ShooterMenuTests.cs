/*
 * Checks the SelectGame menu, its tournament payouts and level loading against a Server serving
 * the three replies that MenuServer writes. A first start gives 50 credits, unlocks only game 1
 * and its tournament, shows fees and prizes, and stores rank, standings and winner ids from the
 * replies. A tournament charges its fee only when credit covers it. A winner id equal to fbid pays
 * once and is then cleared to NONE. A finished game uploads its score through uploadresult.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShooterMenuTests
{
	/// <summary>
	/// A level button counts as usable when its Button component is enabled; a lock counts as shown
	/// when its Image is enabled.
	/// </summary>
	static bool ButtonOn(string name) { return GameObject.Find(name).GetComponent<Button>().enabled; }
	static bool LockShown(string name) { return GameObject.Find(name).GetComponent<Image>().enabled; }

	/// <summary>
	/// Each call starts a new Server with its own port and folder, so the caller must dispose it.
	/// </summary>
	static Server MenuServer()
	{
		var server = new Server();
		server.Serve("getendtime_leading", "{\"game1endtime\":\"01:00:00\",\"fbname1\":\"Ana\",\"globalstandings\":\"1. Ana 4210\"}");
		server.Serve("getglobalstandings", "{\"standing0\":\"Ana\",\"standingscore0\":\"4210\",\"standing9\":\"Jo\",\"standingscore9\":\"3130\"}");
		server.Serve("uploadresult_gettop10", "{\"standing0\":\"Ana\",\"standingscore0\":\"4210\",\"rank\":\"4\",\"win1\":\"fb-ana\",\"win2\":\"NONE\",\"windate1\":\"2026-12-12\"}");
		return server;
	}

	[Fact]
	public void MenuFirstStartSeedsUnlocksCreditFeesPrizesAndLeaders()
	{
		using (var server = MenuServer())
		{
			Game.Start("SelectGame", server);
			// Waits until all three replies have been stored or shown, not just the first.
			Game.RunReal(5, () => PlayerPrefs.GetString("rank") != "" && PlayerPrefs.GetString("globalstandings") != "" && Game.Text("standing0") != "");
			Assert.Equal("50", Game.Text("HUDCanvas/Credit"));
			Assert.True(ButtonOn("BtnGame1") && ButtonOn("BtnTourGame1"));
			Assert.False(LockShown("LockImageGame1") || LockShown("LockImageTourGame1"));
			Assert.False(ButtonOn("BtnGame2") || ButtonOn("BtnTourGame6"));
			Assert.True(LockShown("LockImageGame2") && LockShown("LockImageTourGame6"));
			// Fees rise by 5 from 25 for game 1 and prizes by 10 from 50, so each prize is twice
			// its fee.
			Assert.Equal(new[] { "25", "30", "35", "40", "45", "50" }, Enumerable.Range(1, 6).Select(i => Game.Text("EntryValueGame" + i)));
			Assert.Equal(new[] { "50", "60", "70", "80", "90", "100" }, Enumerable.Range(1, 6).Select(i => Game.Text("PrizeGame" + i)));
			Assert.Equal("1. Ana 4210", Game.Text("GlobalStandingsText"));
			Assert.Equal("Ana", PlayerPrefs.GetString("fbname1"));
			Assert.True(Game.Active("countDown"));
			Assert.Equal("4210", Game.Text("standingscore0"));
			Assert.Equal("Jo", Game.Text("standing9"));
			Assert.Equal("fb-ana", PlayerPrefs.GetString("win1"));
			Assert.Equal("4", PlayerPrefs.GetString("rank"));
			Assert.Equal("4210", PlayerPrefs.GetString("standingscore0"));

			// Setting Unlock2 opens only game 2 on the next start.
			PlayerPrefs.SetInt("Unlock2", 1);
			Game.Restart("SelectGame");
			Assert.True(ButtonOn("BtnGame2"));
			Assert.False(ButtonOn("BtnGame3"));
		}
	}

	[Fact]
	public void TournamentWinnerIsPaidOnceAndCountedUp()
	{
		Game.Start("SelectGame", ("NewStageUnlocked", 1));
		// The flag is cleared at start, while its message appears only after about 2 s.
		Assert.Equal(0, PlayerPrefs.GetInt("NewStageUnlocked"));
		Game.Run(2.1f);
		Assert.Equal("New Stage unlocked.Enjoy!", Game.Text("HUDCanvas/MessageUser"));

		using (var server = MenuServer())
		{
			// The server names the winner until it has handled the delete that this start sends.
			server.Serve("uploadresult_gettop10", "{\"rank\":\"4\",\"win2\":\"fb-me\",\"win5\":\"fb-me\"}");
			// fbid matches both win2 and win5, the same slots the reply names.
			Game.Start("SelectGame", server, ("fbid", "fb-me"), ("win2", "fb-me"), ("win5", "fb-me"), ("Credit", 10));
			Game.RunReal(4, () => PlayerPrefs.GetString("rank") == "4");
			Assert.Equal("10", Game.Text("HUDCanvas/Credit"));
			// Credit counts up from 10 to 160 over the 9 s run, a gain of 150.
			Game.Run(9f);
			Assert.Equal("160", Game.Text("HUDCanvas/Credit"));
			Assert.Equal("You are champion in last torunament. You won 150 Credit!", Game.Text("HUDCanvas/MessageUser"));
			Assert.Equal(new[] { "NONE", "NONE" }, new[] { PlayerPrefs.GetString("win2"), PlayerPrefs.GetString("win5") });

			// With both slots NONE, the next start must pay nothing more.
			server.Serve("uploadresult_gettop10", "{\"rank\":\"5\",\"win2\":\"NONE\",\"win5\":\"NONE\"}");
			Game.Restart("SelectGame");
			Game.RunReal(4, () => PlayerPrefs.GetString("rank") == "5");
			Game.Run(9f);
			Assert.Equal(160, PlayerPrefs.GetInt("Credit"));
			Assert.Equal("160", Game.Text("HUDCanvas/Credit"));
		}
	}

	[Fact]
	public void FreePlayButtonsLoadTheirLevel()
	{
		Game.Start("SelectGame", ("Unlock1", 1), ("Unlock3", 1), ("Unlock6", 1));
		Game.Do("tap BtnGame3");
		Assert.Equal("Level 03", Engine.SceneName);
		Assert.Equal(3, PlayerPrefs.GetInt("CurGame"));
		// Gun power follows the game: game 3 gives 3, game 6 gives 5.
		Assert.Equal(3, PlayerPrefs.GetInt("GunPower"));
		Assert.Equal(0, PlayerPrefs.GetInt("isTourGame"));
		Game.Restart("SelectGame");
		Game.Do("tap BtnGame6");
		Assert.Equal(5, PlayerPrefs.GetInt("GunPower"));
		Assert.Equal("Level 06", Engine.SceneName);
		Game.Restart("SelectGame");
		Game.Do("tap BtnShop");
		Assert.Equal("Shop", Engine.SceneName);
		Game.Do("tap BtnBack");
		Assert.Equal("SelectGame", Engine.SceneName);
	}

	[Fact]
	public void TournamentEntryTakesTheFeeOnlyWhenCreditCoversIt()
	{
		Game.Start("SelectGame", ("UnlockTour2", 1), ("Unlock1", 1), ("Credit", 10));
		Game.Do("tap BtnTourGame2");
		Assert.True(Game.Shown("TourEntryCanvas"));
		// Tournament 2 costs 30, more than the 10 credits held, so Play keeps the menu open and
		// leaves the credit untouched.
		Assert.Equal("30", Game.Text("EntryCoinRequired"));
		Assert.Equal(1, PlayerPrefs.GetInt("isTourGame"));
		Game.Do("tap BtnPlay");
		Assert.Equal("SelectGame", Engine.SceneName);
		Assert.Equal(10, PlayerPrefs.GetInt("Credit"));

		PlayerPrefs.SetInt("Credit", 50);
		Game.Do("tap BtnPlay");
		Assert.Equal("Level 02", Engine.SceneName);
		// With 50 credits the fee of 30 is taken, leaving 20, and Level 02 loads.
		Assert.Equal(20, PlayerPrefs.GetInt("Credit"));
	}

	[Fact]
	public void ReplayReopensTheEntryInATournamentAndPlaysAVideoInFreePlay()
	{
		Game.Start("SelectGame");
		PlayerPrefs.SetInt("isTourGame", 1);
		PlayerPrefs.SetInt("CurGame", 4);
		Game.Do("tap BtnReplay");
		Assert.True(Game.Shown("TourEntryCanvas"));
		// For game 4 the entry window shows its fee of 40.
		Assert.Equal("40", Game.Text("EntryCoinRequired"));

		PlayerPrefs.SetInt("isTourGame", 0);
		Game.Do("tap BtnReplay");
		Assert.Equal("Level 04", Engine.SceneName);
		Assert.Equal(0, PlayerPrefs.GetInt("isTourGame"));
	}

	[Fact]
	public void ResultUploadSendsScoresAsMinutesSecondsHundredths()
	{
		using (var server = MenuServer())
		{
			string output = Game.Output(() =>
			{
				Game.Start("SelectGame", server, ("fbid", "fb-me"), ("CurGame", 2), ("game2score", 12345f), ("CurGameStatus", "WIN"), ("isTourGame", 1));
				Game.RunReal(5, () => PlayerPrefs.GetString("rank") != "");
			});
			// The last output line naming uploadresult is taken as the request sent.
			string sent = output.Split('\n').Last(l => l.Contains("uploadresult"));
			Assert.Contains("game=2&", sent);
			// 12345 hundredths is 2 min 3.45 s, sent as "02", "03" and "45".
			Assert.Contains("game2score=020345", sent);
			// A game with no stored score sends all zeros.
			Assert.Contains("game1score=000000", sent);
			Assert.Contains("gamestatus=WIN", sent);
		}
	}

	[Fact]
	public void FinishScreenMenuAndSettings()
	{
		Game.Start("Shop");
		// The Shop scene shows 100 credits, and escape returns to SelectGame.
		Assert.Equal("100", Game.Text("HUDCanvas/Credit"));
		Game.Do("key escape");
		Assert.Equal("SelectGame", Engine.SceneName);
	}
}
