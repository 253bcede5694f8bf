// Host example: the shooter's scenes "SelectGame" (level and tournament menu, standings, result
// upload) and "Shop", built from the objects, names and references that their scripts look up.
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static class MenuScenes
{
	/// <summary>
	/// The upload manager is added first, as the existing note asks, and only then RestfulManager.
	/// </summary>
	public static void SelectGame()
	{
		// The finished level's result is uploaded before RestfulManager resets the per-run keys.
		Add<UploadResultManager>(Go("UploadResult"));
		GameObject hud = CanvasGo("HUDCanvas");
		Add<AudioSource>(hud);
		// The countdown holder starts inactive; RestfulManager receives it along with the message
		// label.
		GameObject countDown = Go("countDown", null, false);
		Label("CountDownText", countDown, "Next tournament soon");
		Text message = Label("MessageUser", hud);
		Add<RestfulManager>(hud, r => { r.countDown = countDown; r.MessageUser = message; });
		GameSelectManager select = Add<GameSelectManager>(hud);
		PreTourEntryManager tour = Add<PreTourEntryManager>(hud);
		Label("Credit", hud);
		Label("GlobalStandingsText", hud);

		GameObject entry = CanvasGo("TourEntryCanvas", null, false);
		// The entry canvas's Canvas is kept so the lambdas below can show or hide it.
		Canvas entryCanvas = entry.GetComponent<Canvas>();
		UnityEngine.Events.UnityAction[] games = { select.SelectGame1, select.SelectGame2, select.SelectGame3, select.SelectGame4, select.SelectGame5, select.SelectGame6 };
		UnityEngine.Events.UnityAction[] tours = { tour.SelectGame1, tour.SelectGame2, tour.SelectGame3, tour.SelectGame4, tour.SelectGame5, tour.SelectGame6 };
		for (int i = 0; i < 6; i++)
		{
			string n = (i + 1).ToString();
			Btn("BtnGame" + n, hud, games[i]);
			Add<Image>(Go("LockImageGame" + n, hud));
			// Listeners run in the order they were added, so the tour manager's SelectGame runs
			// before the entry canvas is shown.
			Btn("BtnTourGame" + n, hud, tours[i]).onClick.AddListener(() => entryCanvas.enabled = true);
			Add<Image>(Go("LockImageTourGame" + n, hud));
			Label("EntryValueGame" + n, hud);
			Label("PrizeGame" + n, hud);
		}
		Btn("BtnShop", hud, select.SelectShop);
		Btn("BtnLeaderboard", hud, Add<LeaderbroadController>(hud).ShowLeaderbroad);
		Btn("BtnExit", hud, Add<ExitManager>(hud).Quit);

		GameObject standings = CanvasGo("StandingsCanvas");
		Add<GlobalStandingsManager>(standings);
		// The standings get ten name labels and ten score labels, numbered 0 to 9.
		for (int i = 0; i < 10; i++) { Label("standing" + i, standings); Label("standingscore" + i, standings); }

		Label("EntryCoinRequired", entry);
		Text entryMessage = Label("EntryMessage", entry);
		// The entry canvas's play button restarts through LevelFinishManager, and replay and rate
		// go to the tour manager.
		LevelFinishManager finish = Add<LevelFinishManager>(entry, l => l.MessageUser = entryMessage);
		Btn("BtnPlay", entry, finish.Restart);
		Btn("BtnReplay", entry, tour.TourRestart);
		Btn("BtnRate", entry, tour.RateAndReview);
		// Closing only disables the Canvas; the entry object stays active.
		Btn("BtnCloseEntry", entry, () => entryCanvas.enabled = false);

		Add<ADCManager>(Go("ADCManager"));
	}

	public static void Shop()
	{
		GameObject hud = CanvasGo("HUDCanvas");
		Label("Credit", hud);
		Label("ShopTitle", hud, "Shop");
		Text message = Label("MessageUser", hud);
		Add<LevelFinishManager>(hud, l => l.MessageUser = message);
		// Back calls SelectGame on the shop's own GameSelectManager.
		Btn("BtnBack", hud, Add<GameSelectManager>(hud).SelectGame);
	}
}
