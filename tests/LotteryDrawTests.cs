/*
 * Play-level checks of the lottery "main" scene, run against a local Server whose
 * getendtime_result reply each test writes. Each test starts the scene and drives it in one of two
 * ways: real-time waits (Game.RunReal with a stop condition) or simulated time (Game.Run). It then
 * reads PlayerPrefs keys and named UI texts. The tier tests skip the live draw: they seed results
 * n1..n23 and bet lists straight into PlayerPrefs, then send Verifybet or Verifybet4D to the
 * Spinning object, so payouts can be checked on their own. Money is always read back from the
 * "TotalMoney" string.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LotteryDrawTests
{
	/// <summary>
	/// Becomes true once the scene has stored a non-empty game1endtime. The tests use this as the
	/// sign that the server's reply has been read.
	/// </summary>
	static bool Answered() { return PlayerPrefs.GetString("game1endtime") != ""; }

	/// <summary>
	/// Finds a bet row by name under the SpinningManager's lists and activates it, so that later
	/// GameObject.Find lookups by row or cell name can reach it.
	/// </summary>
	static GameObject Row(string name)
	{
		SpinningManager spinning = GameObject.Find("Spinning").GetComponent<SpinningManager>();
		// Names ending in "d", such as "betlist3d", are 4D rows held under betlist4D; any other
		// name, such as "betlist3", is looked up under betlist.
		GameObject content = name.EndsWith("d") ? spinning.betlist4D : spinning.betlist;
		GameObject row = content.transform.Find(name).gameObject;
		row.SetActive(true);
		return row;
	}

	/// <summary>
	/// long.Parse throws if TotalMoney is empty or not a number, so a missing balance fails the
	/// test instead of reading as zero.
	/// </summary>
	static long Money() { return long.Parse(PlayerPrefs.GetString("TotalMoney")); }

	[Fact]
	public void ResultsCountdownJackpotAndNotificationsComeFromTheServer()
	{
		using (var server = new Server())
		{
			server.Results("00:30:00");
			Game.Start("main", server);
			Game.RunReal(5, Answered);
			Game.RunReal(2.2f);
			Assert.Equal("1001", Game.Text("JackportCanvas/CurResultTable/n1"));
			Assert.Equal("1001 1002", Game.Text("n1n2"));
			Assert.Equal("2023", Game.Text("p23"));
			Assert.Equal("2003 2002", PlayerPrefs.GetString("p3p2"));
			Assert.Equal("1023", PlayerPrefs.GetString("n23"));
			// The 30-minute countdown must read 29:5x, so less than ten seconds can have passed
			// since the reply.
			Assert.Matches("^29:5[0-9]$", Game.Text("Game1CountDownText"));
			// Substring(3) keeps the two seconds digits, e.g. "29:54" gives 54.
			int left = int.Parse(Game.Text("Game1CountDownText").Substring(3));
			System.Threading.Thread.Sleep(3000);
			Game.RunReal(0.1f);
			// After a 3 s sleep plus 0.1 s of play, the seconds must fall by 3 or 4. Starting from
			// 50..59 they cannot wrap past zero, e.g. 54 becomes 51 or 50.
			Assert.InRange(left - int.Parse(Game.Text("Game1CountDownText").Substring(3)), 3, 4);
			// The jackpot must exceed 3000000 + 13 × 360000 = 7,680,000.
			Assert.True(long.Parse(Game.Text("JackportText")) > 3000000 + 13 * 360000);
			Assert.Equal(2, LocalNotification.Scheduled.Count);
			// Exactly two notifications are scheduled, and their delays differ by 259200.
			Assert.Equal(259200, LocalNotification.Scheduled[1].delay - LocalNotification.Scheduled[0].delay);

			PlayerPrefs.SetInt("TotalBetlist", 1);
			// The stored bet string is split for display: "4321876550" shows its first four digits
			// "4321" in bl11 and its last two "50" in bl13.
			PlayerPrefs.SetString("betlist1", "4321876550");
			Game.Restart("main");
			Game.RunReal(5, () => Game.Text("Game1CountDownText") != "");
			Assert.Equal("4321", Game.Text("betlist1/bl11"));
			Assert.Equal("50", Game.Text("betlist1/bl13"));
		}
	}

	[Fact]
	public void ServerDownShowsLostInternetAndSwipesDoNothing()
	{
		Game.Start("main");
		Game.RunReal(3, () => Game.Shown("LostInternetCanvas"));
		Assert.True(Game.Shown("LostInternetCanvas"));
		Game.Do("swipe down", "swipe down");
		Assert.True(Game.Active("EntryBall"));
		Assert.Equal(0.5f, GameObject.Find("RollerFan").GetComponent<Animator>().speed);
	}

	[Fact]
	public void DrawStartsWhenTheCountdownEndsOffTheBetTabs()
	{
		using (var server = new Server())
		{
			server.Results("00:00:03");
			Game.Start("main", server);
			Game.Do("tap Btn1");
			Game.RunReal(5, Answered);
			// After the first reply, any later request sees a draw 59 minutes away.
			server.Results("00:59:00");
			Game.RunReal(3, () => Game.Text("TextCountdown10") != "");
			// With a 3 s countdown, one or two seconds remain when the banner first shows.
			Assert.Matches("^00:0[12] to live draw$", Game.Text("TextCountdown10"));
			Game.RunReal(4, () => PlayerPrefs.GetInt("IsDrawing") == 1);
			// A short further run checks that IsDrawing stays set.
			Game.Run(0.1f);
			Assert.Equal(1, PlayerPrefs.GetInt("IsDrawing"));
			string prize = PlayerPrefs.GetString("RandomPrize");
			string kind = Game.Text("TextDrawGameType");
			// The random prize key decides the label. n1, n2 and n3 each have their own label;
			// Range(4, 10) covers n4..n13 as "Special" and Range(14, 10) covers n14..n23 as
			// "Consolation".
			Assert.Contains((prize, kind), new[] { ("n1", "1st Prize"), ("n2", "2nd Prize"), ("n3", "3th Prize") }
				.Concat(Enumerable.Range(4, 10).Select(i => ("n" + i, "Special")))
				.Concat(Enumerable.Range(14, 10).Select(i => ("n" + i, "Consolation"))));
			foreach (string tab in new[] { "Btn1", "Btn2", "Btn5" }) Assert.False(GameObject.Find(tab).GetComponent<Button>().interactable);
			Assert.True(GameObject.Find("Btn3").GetComponent<Button>().interactable);
			Assert.True(Game.Active("SwitchResultDownload"));
			Assert.True(GameObject.Find("Opening").GetComponent<Animator>().enabled);
			Assert.True(GameObject.Find("BetBoard").GetComponent<Animator>().enabled);
			Assert.NotEqual("", Game.Text("TextFinalJackport"));
			// The draw forces tab 3, even though the test last tapped Btn1.
			Assert.Equal(3, PlayerPrefs.GetInt("Tabposition"));
		}
	}

	[Fact]
	public void LiveDrawBringsTheBallsPaysTheBetsAndCountsUp()
	{
		using (var server = new Server())
		{
			server.Results("00:00:08");
			Game.Start("main", server);
			Game.RunReal(5, Answered);
			server.Results("00:59:30", "20261213150000");
			Game.Keys("10010|1|");
			Game.Do("tap Btn3");
			Game.Keys("100110025|");
			// The two bets entered by key presses leave 494, six below the 500 a first start
			// gives.
			Assert.Equal(494, Money());
			Game.RunReal(10, () => PlayerPrefs.GetInt("IsDrawing") == 1);
			Game.Do("swipe down");
			Assert.False(Game.Active("EntryBall"));
			// With the server up, a swipe during the draw hides EntryBall and sets the fan to 0.8,
			// unlike the 0.5 seen without a server.
			Assert.Equal(0.8f, GameObject.Find("RollerFan").GetComponent<Animator>().speed, 3);
			long jackpot = long.Parse(Game.Text("TextFinalJackport"));

			// RandomPrize names a result key, e.g. "n5", whose stored value, here "1005", is the
			// drawn number.
			string drawn = PlayerPrefs.GetString(PlayerPrefs.GetString("RandomPrize"));
			Game.RunReal(75, () => Money() != 494);
			Vector3 reference = GameObject.Find("localreference").transform.position;
			// Each ball is named by position and digit, so "1005" must bring ball11, ball20,
			// ball30 and ball45 to localreference.
			for (int b = 0; b < 4; b++) Assert.Equal(reference, GameObject.Find("ball" + (b + 1) + drawn[b]).transform.position);
			Assert.Equal(drawn, Game.Text("Text_4DResult"));
			Assert.True(Game.Shown("JackportCanvas") && Game.Shown("ResultBackground"));
			Assert.True(Game.Active("BtnNext"));
			Assert.False(GameObject.Find("Btn4").GetComponent<Button>().interactable);
			Assert.Equal("WON", Row("betlist1d").transform.Find("bl14d").GetComponent<Text>().text);
			Assert.Equal("WON", Game.Text("bl14"));
			// Both bets are marked WON, and they pay 3500 plus the whole jackpot read before the
			// draw.
			Assert.Equal(494 + 3500 + jackpot, Money());
			// The division is integer first: a jackpot of 8,000,000 gives 8000 × 0.02 + 1 = 161 s
			// of play in 0.1 s steps, long enough for the shown total to count up.
			Engine.Run(jackpot / 1000 * 0.02f + 1, 0.1f);
			Assert.Equal(Money().ToString(), Game.Text("TopCanvas/TotalMoney"));
			Assert.Equal(Money(), Social.Boards["YOUR_LEADERBOARD_ID"].Last());
			Assert.True(Game.Active("TextJackportWinner"));

			Game.Do("tap BtnNext");
			// Next flags a reload by setting IsReload to 1.
			Assert.Equal(1, PlayerPrefs.GetInt("IsReload"));
		}
	}

	[Fact]
	public void FourDTierTable()
	{
		Game.Start("main", ("IsReload", 0));
		// Results n1..n23 become 1001..1023 without any server.
		for (int i = 1; i <= 23; i++) PlayerPrefs.SetString("n" + i, (1000 + i).ToString());
		string[] bets = { "10011|1", "10021|1", "10031|1", "10042|0", "10142|0", "10040|5", "99991|1" };
		PlayerPrefs.SetInt("4dTotalBetlist", bets.Length);
		for (int i = 0; i < bets.Length; i++) { PlayerPrefs.SetString("4dbetlist" + (i + 1), bets[i]); Row("betlist" + (i + 1) + "d"); }
		// The bet rows must exist and be active before Verifybet4D runs, which is why Row is
		// called for each bet.
		GameObject.Find("Spinning").SendMessage("Verifybet4D");
		Assert.Equal(new[] { "WON", "WON", "WON", "WON", "WON", "LOSE", "LOSE" }, Enumerable.Range(1, 7).Select(i => Game.Text("bl" + i + "4d")));
		// Settling clears both the 4D bet count and AnyBet4D.
		Assert.Equal(0, PlayerPrefs.GetInt("4dTotalBetlist"));
		Assert.Equal(0, PlayerPrefs.GetInt("AnyBet4D"));
		// The money arrives only after about 2 s of play, and the displayed total after a further
		// 2.5 s.
		Game.Run(2.1f);
		// The five winning bets add 6000 + 3000 + 1500 + 360 + 120 = 10,980 to the starting 500.
		Assert.Equal(500 + 6000 + 3000 + 1500 + 360 + 120, Money());
		Game.Run(2.5f);
		Assert.Equal(Money().ToString(), Game.Text("TopCanvas/TotalMoney"));
	}

	[Fact]
	public void JackpotPairTiersPayOnlyTheHighestMatch()
	{
		Game.Start("main", ("IsReload", 1));
		for (int i = 1; i <= 23; i++) PlayerPrefs.SetString("n" + i, (1000 + i).ToString());
		foreach (string pair in new[] { "n1n2", "n1n3", "n2n1", "n2n3", "n3n1", "n3n2" })
			PlayerPrefs.SetString(pair, (1000 + pair[1] - '0') + " " + (1000 + pair[3] - '0'));
		PlayerPrefs.SetString("JackportExtra", "7");
		string[] bets = { "1003100150", "1004100550", "1002999950", "1099101050", "1020999950", "9999999950" };
		PlayerPrefs.SetInt("TotalBetlist", bets.Length);
		for (int i = 0; i < bets.Length; i++) { PlayerPrefs.SetString("betlist" + (i + 1), bets[i]); Row("betlist" + (i + 1)); }
		GameObject.Find("Spinning").SendMessage("Verifybet");
		Assert.Equal(new[] { "WON", "WON", "WON", "WON", "WON", "LOSE" }, Enumerable.Range(1, 6).Select(i => Game.Text("bl" + i + "4")));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalBetlist"));
		Game.Run(2.1f);
		// Only one tier pays per bet. The 3000007 matches the 3000000 jackpot plus the
		// JackportExtra of 7.
		Assert.Equal(500 + 3000007 + 100000 + 168 + 68 + 28, Money());
		Assert.True(Game.Active("TextCongratulation"));
	}

	[Fact]
	public void PastResultCheckSettlesStoredBetsOnANewDraw()
	{
		using (var server = new Server())
		{
			server.Results("00:30:00", "20261213150000");
			// The stored ServerEndTime is an hour before the server's lstupdate, and both a 4D bet
			// and a jackpot bet are waiting.
			Game.Start("main", server, ("ServerEndTime", "20261213140000"), ("AnyBet4D", 1), ("4dTotalBetlist", 1),
				("4dbetlist1", "20011|1"), ("AnyBetJP", 1), ("TotalBetlist", 1), ("betlist1", "2001200250"));
			Game.RunReal(5, Answered);
			Game.Run(0.1f);
			Assert.Equal("checking past result. . .", Game.Text("PlayerMessage"));
			Assert.Equal(0, PlayerPrefs.GetInt("4dTotalBetlist"));
			Assert.Equal(0, PlayerPrefs.GetInt("TotalBetlist"));
			// Settling adopts the server's lstupdate as the new ServerEndTime.
			Assert.Equal("20261213150000", PlayerPrefs.GetString("ServerEndTime"));
			Game.Run(2.1f);
			// The payout is 6000 + 3000000 + 15 × 360000 on top of the starting 500.
			Assert.Equal(500 + 6000 + 3000000 + 15 * 360000, Money());
		}
	}
}
