/*
 * Checks smaller screen pieces of the main scene: the past-result panel, the pause window and time
 * scale, the leaderboard display and effects volume. It also covers the fading welcome text, the
 * timed player message, the Opening animator stop, the exit button and the falling-money ejector.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenPartsTests
{
	[Fact]
	public void PastResultPanelOpensAndCloses()
	{
		Game.Start("main");
		Game.Do("tap BtnPassResult");
		Assert.True(Game.Shown("PassResultTable"));
		Game.Do("tap BtnClosePassResult");
		Assert.False(Game.Shown("PassResultTable"));
		Assert.True(Game.Shown("JackportCanvas"));
	}

	[Fact]
	public void PauseWindowEscapeTimeScaleAndQuit()
	{
		Game.Start("main");
		Game.Do("key escape");
		Assert.True(Game.Shown("PauseCanvas"));
		Game.Do("tap BtnResume");
		Assert.False(Game.Shown("PauseCanvas"));
		// BtnPause toggles Time.timeScale between 0 and 1.
		Game.Do("tap BtnMenu", "tap BtnPause");
		Assert.Equal(0f, Time.timeScale);
		Game.Do("tap BtnPause");
		Assert.Equal(1f, Time.timeScale);
		Game.Do("tap BtnQuit");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void LeaderboardVolumeMoneyMessagesAndExit()
	{
		Game.Start("main");
		Social.ReportScore(1234, "board", null);
		// The leaderboard button writes each reported score to output as "board: score".
		Assert.Contains("board: 1234", Game.Output(() => Game.Do("tap BtnLeaderboard")));

		Game.Do("slide EffectsSlider 0.25");
		Assert.Equal(0.25f, GameObject.Find("SoundEffects").GetComponent<AudioSource>().volume);

		// By 3.5 s the welcome text has faded fully out.
		Game.Run(3.5f);
		Assert.Equal(0f, GameObject.Find("WelcomeMessage").GetComponent<Text>().canvasAlpha);

		MessagePlayer player = GameObject.Find("PlayerMessage").GetComponent<MessagePlayer>();
		Vector3 home = GameObject.Find("PlayerMessage_Org_Loc").transform.position;
		// The message is shown for 1 s in green. Halfway through it is on screen and moved away
		// from PlayerMessage_Org_Loc; by 1.1 s it is cleared and back there.
		player.StartCoroutine(player.ShowPlayerText("hello", 1, Color.green));
		Game.Run(0.5f);
		Assert.Equal("hello", Game.Text("PlayerMessage"));
		Assert.NotEqual(home, player.transform.position);
		Game.Run(0.6f);
		Assert.Equal("", Game.Text("PlayerMessage"));
		Assert.Equal(home, player.transform.position);

		GameObject.Find("Opening").GetComponent<Animator>().enabled = true;
		Game.Do("send Opening stopAnim");
		Assert.False(GameObject.Find("Opening").GetComponent<Animator>().enabled);

		Game.Do("tap BtnExit");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void MoneyFallsFromTheEjectorWhileShown()
	{
		Game.Start("main");
		GameObject falling = GameObject.Find("Spinning").GetComponent<SpinningManager>().MoneyFailing;
		falling.SetActive(true);
		Game.Run(0.2f);
		var money = System.Linq.Enumerable.Where(Engine.AllObjects(), g => g.name == "Money(Clone)");
		Assert.NotEmpty(money);
		// Every spawned Money(Clone) must already be moving after 0.2 s.
		Assert.All(money, m => Assert.NotEqual(Vector3.zero, m.GetComponent<Rigidbody>().velocity));
	}
}
