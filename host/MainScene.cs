// Host example: scene "main", the 4D lottery, built from the objects, names and references that its
// scripts look up. Bet list rows, result panels and owned items start hidden.
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static class MainScene
{
	public static void Build()
	{
		GameObject mainMusic = Sound("MainMusic"), drawMusic = Sound("DrawMusic");
		GameObject creditAudio = Sound("CreditAudio"), declineAudio = Sound("DeclineAudio"), selectedAudio = Sound("SelectedAudio");
		// Only the main music starts playing; DrawMusic stays silent.
		mainMusic.GetComponent<AudioSource>().Play();

		// Top bar: balance, won message, player message, leaderboard, pause, past results.
		GameObject top = CanvasGo("TopCanvas");
		Text totalMoney = Label("TotalMoney", top);
		// The counter sits on the balance label. Its MoneyFailing is filled in later, once that
		// object exists.
		CoinCouting counting = Add<CoinCouting>(totalMoney.gameObject);
		Text totalWon = Label("Text_TotalWon", top);
		// The won message and the player message both get direction up and speed 20.
		Add<MsgAnimControl>(totalWon.gameObject, m => { m.direction = Vector3.up; m.speed = 20; });
		Go("Text_TotalWon_Org_Loc", top);
		Text playerMessage = Label("PlayerMessage", top);
		Add<MessagePlayer>(playerMessage.gameObject, m => { m.direction = Vector3.up; m.speed = 20; });
		Go("PlayerMessage_Org_Loc", top);
		// The welcome label has its opening text set at creation.
		Add<MessageManager>(Label("WelcomeMessage", top, "Welcome! Bet on your lucky numbers.").gameObject);
		// The coin starts inactive and goes to UploadReward on the top canvas.
		GameObject coin = Go("Coin", top, false);
		Add<UploadReward>(top, u => u.Coin = coin);
		LeaderbroadController leaderboard = Add<LeaderbroadController>(Go("Leaderboard", top));
		Btn("BtnLeaderboard", top, leaderboard.ShowLeaderbroad);

		// Tab 1: scratch card.
		GameObject scratch = CanvasGo("ScratchCanvas");
		// The six images are named scratch0 to scratch5.
		for (int i = 0; i < 6; i++) Add<Image>(Go("scratch" + i, scratch));
		Image lucky1 = Add<Image>(Go("LuckyImg1", scratch)), lucky2 = Add<Image>(Go("LuckyImg2", scratch)), lucky3 = Add<Image>(Go("LuckyImg3", scratch));
		GameObject brusher = Go("Brusher", scratch);
		Add<Image>(brusher);
		// The scratch script gets the brusher, three image slots, five named sprites and the
		// credit and decline sounds.
		ScratchControl scratchControl = Add<ScratchControl>(scratch, s =>
		{
			s.brusher = brusher; s.LuckyImg1 = lucky1; s.LuckyImg2 = lucky2; s.LuckyImg3 = lucky3;
			s.LuckySprint1 = new Sprite { name = "Cherry" }; s.LuckySprint2 = new Sprite { name = "Bell" };
			s.LuckySprint3 = new Sprite { name = "Clover" }; s.LuckySprint4 = new Sprite { name = "Seven" };
			s.LuckySprint5 = new Sprite { name = "Gold" };
			s.ObjectCreditAudio = creditAudio; s.ObjectDeclineAudio = declineAudio;
		});
		Btn("BtnScratch", scratch, scratchControl.ScrtacBtnClick);

		// Tab 2.
		GameObject tap = CanvasGo("Tapcanvas", null);
		Label("TapText", tap, "Tap");
		tap.SetActive(false);

		// The drum: fan, entry ball, the place the balls are brought to, and ball10..ball49.
		GameObject roller = Go("RollerSpinner");
		Add<Animator>(Go("RollerFan", roller), a => a.speed = 0.5f);
		Go("EntryBall", roller);
		// The reference point sits 5 below the spinner's origin.
		At(Go("localreference", roller), 0, -5, 0);
		// Names join b and d, and positions use x = d and y = b. For example b = 3 and d = 7 give
		// ball37 at (7, 3, 0).
		for (int b = 1; b <= 4; b++) for (int d = 0; d < 10; d++) At(Go("ball" + b + d, roller), d, b, 0);

		// Tabs 3 and 4: bet boards, bet lists and the countdown texts.
		GameObject rollerCanvas = CanvasGo("RollerCanvas");
		// The suffix "" builds the 3D list and "d" builds the 4D list; each call returns its
		// Content.
		GameObject content3 = BetList(rollerCanvas, "BetListScrollView", "");
		GameObject content4 = BetList(rollerCanvas, "BetListScrollView4D", "d");
		// Each board writes into its own list but shares the balance label and the two sounds.
		BetBoard(rollerCanvas, "BetBoard", content3, totalMoney, creditAudio, declineAudio);
		BetBoard(rollerCanvas, "BetBoard4D", content4, totalMoney, creditAudio, declineAudio);
		GameObject opening = Go("Opening", rollerCanvas);
		// The opening animator starts disabled; OpenAnim gets the same object as its slide.
		Add<Animator>(opening).enabled = false;
		Add<OpenAnim>(opening, o => o.OpenSlide = opening);
		GameObject rounding = Go("Rounding", rollerCanvas);
		GameObject jackportDisplay = Go("JackportDisplay", rollerCanvas);
		Text jackportText = Label("JackportText", jackportDisplay);
		GameObject textCountDown = Go("Text_CountDown", rollerCanvas);
		Text game1CountDown = Label("Game1CountDownText", textCountDown);
		Text countdown10 = Label("TextCountdown10", top);
		Text finalJackport = Label("TextFinalJackport", rollerCanvas);
		Text drawGameType = Label("TextDrawGameType", rollerCanvas);
		Text result4D = Label("Text_4DResult", rollerCanvas);
		Text swipeText = Label("TextSwipe", rollerCanvas);
		GameObject goodLuck = Label("TextGoodLuck", rollerCanvas, "Good Luck!").gameObject;
		// Passing false to Label builds these two messages inactive, while Good Luck starts shown.
		GameObject jackportWinner = Label("TextJackportWinner", rollerCanvas, "Jackpot Winner!", false).gameObject;
		GameObject congratulation = Label("TextCongratulation", rollerCanvas, "Congratulations!", false).gameObject;
		GameObject btnNext = Go("BtnNext", rollerCanvas, false);
		Button next = Add<Button>(btnNext);
		// The Next button starts inactive; its click calls the BtnNextController on the same
		// object.
		next.onClick.AddListener(Add<BtnNextController>(btnNext).BtnNextRefresh);

		// Money falling on a win.
		GameObject moneyFailing = Go("MoneyFailing", null, false);
		GameObject money = Engine.Prefab(Go("Money"));
		Add<Rigidbody>(money);
		Add<TimedDestroy>(money);
		// The ejector sits 10 above the origin inside the inactive MoneyFailing, which is also
		// given to the counter and to SpinningManager.
		GameObject ejector = At(Go("MoneyEjector", moneyFailing), 0, 10, 0);
		Add<MoneyFallController>(ejector, m => { m.Money = money.transform; m._ejectorTransform = ejector.transform; });
		counting.MoneyFailing = moneyFailing;

		// Results: the current draw n1..n23 and the past one p1..p23.
		GameObject jackportCanvas = CanvasGo("JackportCanvas", null, false);
		// The current table starts enabled and the past table hidden, both inside the hidden
		// jackpot canvas.
		GameObject current = CanvasGo("CurResultTable", jackportCanvas);
		GameObject past = CanvasGo("PassResultTable", jackportCanvas, false);
		Results(current, "n");
		Label("Passjackport1", past);
		Results(past, "p");
		// The controller switches between the two tables and the canvas around them.
		PassResultController passResult = Add<PassResultController>(Go("PassResult", top), p =>
		{
			p.PassResultTable = past; p.CurResultTable = current; p.JackportCanvas = jackportCanvas;
		});
		Btn("BtnPassResult", top, passResult.ShowPassResult);
		Btn("BtnClosePassResult", past, passResult.ClosePassResult);
		CanvasGo("ResultBackground", null, false);
		GameObject lost = CanvasGo("LostInternetCanvas", null, false);
		Label("LostInternetText", lost, "No internet connection");

		// Tab 5: the showroom.
		GameObject shop = CanvasGo("ShopCanvas");
		var items = new GameObject[15];
		// All fifteen items start inactive; BuyItemControl receives them in order as item1 to
		// item15.
		for (int i = 0; i < 15; i++) items[i] = Go("item" + (i + 1), shop, false);
		BuyItemControl buy = Add<BuyItemControl>(shop, c =>
		{
			c.item1 = items[0]; c.item2 = items[1]; c.item3 = items[2]; c.item4 = items[3]; c.item5 = items[4];
			c.item6 = items[5]; c.item7 = items[6]; c.item8 = items[7]; c.item9 = items[8]; c.item10 = items[9];
			c.item11 = items[10]; c.item12 = items[11]; c.item13 = items[12]; c.item14 = items[13]; c.item15 = items[14];
			c.ObjectCreditAudio = creditAudio; c.ObjectDeclineAudio = declineAudio;
		});
		// Entry i of this array is bound to button BtnBuyItem(i + 1), so buyitem1 drives
		// BtnBuyItem1.
		UnityEngine.Events.UnityAction[] buyItems = { buy.buyitem1, buy.buyitem2, buy.buyitem3, buy.buyitem4, buy.buyitem5,
			buy.buyitem6, buy.buyitem7, buy.buyitem8, buy.buyitem9, buy.buyitem10, buy.buyitem11, buy.buyitem12,
			buy.buyitem13, buy.buyitem14, buy.buyitem15 };
		for (int i = 0; i < 15; i++) Btn("BtnBuyItem" + (i + 1), shop, buyItems[i]);
		// The shop is switched off only after its buttons exist; tab five is what shows it.
		shop.SetActive(false);

		// Tab bar.
		GameObject bottom = CanvasGo("BottomCanvas");
		// The tab bar gets the four tab roots, the shop and both music objects.
		TabViewControl tabs = Add<TabViewControl>(bottom, t =>
		{
			t.ScratchCanvas = scratch; t.Tapcanvas = tap; t.RollerSpinner = roller; t.RollerCanvas = rollerCanvas;
			t.ShopCanvas = shop; t.ObjectMainMusicAudio = mainMusic; t.ObjectDrawMusicAudio = drawMusic;
		});
		Btn("Btn1", bottom, tabs.TabBtn1);
		Btn("Btn2", bottom, tabs.TabBtn2);
		Btn("Btn3", bottom, tabs.TabBtn3);
		Btn("Btn4", bottom, tabs.TabBtn4);
		Btn("Btn5", bottom, tabs.TabBtn5);

		// Pause window with the effects volume, and the exit window.
		GameObject pause = CanvasGo("PauseCanvas", null, false);
		PauseManager pauseManager = Add<PauseManager>(pause);
		// The effects slider starts at full volume, 1.
		Add<Slider>(Go("EffectsSlider", pause), s => s.value = 1f);
		Btn("BtnResume", pause, pauseManager.CloseWindow);
		Btn("BtnPause", pause, pauseManager.Pause);
		Btn("BtnQuit", pause, pauseManager.Quit);
		// The menu button on the always-shown top bar opens the pause window.
		Btn("BtnMenu", top, pauseManager.OpenWindow);
		GameObject effects = Sound("SoundEffects");
		Add<VolumeHandler>(effects);
		GameObject exit = CanvasGo("ExitCanvas", null, false);
		Btn("BtnExit", exit, Add<ExitManager>(exit).Quit);

		// Game logic.
		GameObject resultDownload = Go("SwitchResultDownload", null, false);
		Add<ResultDownload>(resultDownload);
		Add<CountDownManager>(Go("CountDown"), c =>
		{
			c.Rounding = rounding; c.Text_CountDown = textCountDown; c.Opening = opening;
			// Transform.Find searches direct children by name. It finds both boards because
			// BetBoard put them straight under the roller canvas.
			c.BetBoard = rollerCanvas.transform.Find("BetBoard").gameObject;
			c.BetBoard4D = rollerCanvas.transform.Find("BetBoard4D").gameObject;
			c.TextFinalJackport = finalJackport; c.Game1CountDownText = game1CountDown; c.JackportText = jackportText;
			c.JackportDisplay = jackportDisplay; c.TextDrawGameType = drawGameType;
			c.ObjectMainMusicAudio = mainMusic; c.ObjectDrawMusicAudio = drawMusic;
			c.SwitchResultDownload = resultDownload; c.TextCountdown10 = countdown10;
			// The countdown gets the two list Contents that BetList returned.
			c.betlist4d = content4; c.betlist = content3;
		});
		Add<SpinningManager>(Go("Spinning"), s =>
		{
			s.Text_4DResult = result4D; s.EnabledRoller = roller; s.testtext = swipeText;
			// Both axes need a 100-pixel swipe. The host's swipe command moves 400 pixels, which
			// clears it.
			s.minSwipeDistY = 100; s.minSwipeDistX = 100;
			s.betlist = content3; s.betlist4D = content4; s.MoneyFailing = moneyFailing;
			s.TextGoodLuck = goodLuck; s.TextJackportWinner = jackportWinner; s.TextCongratulation = congratulation;
			s.TextTotalWon = totalWon; s.BtnNext = btnNext; s.ObjectSelectedAudio = selectedAudio;
			s.direction = Vector3.up; s.speed = 20;
		});
		Add<CheckInternetConnection>(Go("InternetCheck"));
		// Init gets the same four tab roots as TabViewControl.
		Add<Init>(Go("Init"), i => { i.ScratchCanvas = scratch; i.Tapcanvas = tap; i.RollerSpinner = roller; i.RollerCanvas = rollerCanvas; });
	}

	// A scroll view whose Content holds the rows betlist1..30 (suffix "d" for 4D), each with the
	// texts blN1..blN4; rows start hidden. Returns the Content.
	static GameObject BetList(GameObject parent, string name, string suffix)
	{
		// The path runs name, then Viewport, then Content.
		GameObject content = Go("Content", Go("Viewport", Go(name, parent)));
		for (int n = 1; n <= 30; n++)
		{
			// For example n = 12 with suffix "d" gives the row betlist12d with the texts bl121d to
			// bl124d. Rows start inactive.
			GameObject row = Go("betlist" + n + suffix, content, false);
			for (int c = 1; c <= 4; c++) Label("bl" + n + c + suffix, row);
		}
		return content;
	}

	static void BetBoard(GameObject parent, string name, GameObject betlist, Text totalMoney, GameObject creditAudio, GameObject declineAudio)
	{
		GameObject board = Go(name, parent);
		Add<Animator>(board).enabled = false;
		// Both numbers and the amount show "????" until keys are pressed.
		Text fourD1 = Label("FourD1", board, "????"), fourD2 = Label("FourD2", board, "????"), amount = Label("AmoutBet", board, "????");
		Text message = Label("MessageForUser", board);
		BetManager bet = Add<BetManager>(board, b =>
		{
			b.FourD1 = fourD1; b.FourD2 = fourD2; b.AmoutBet = amount; b.TotalMoneyDisplay = totalMoney;
			b.MessageForUser = message; b.betlist = betlist;
			b.ObjectCreditAudio = creditAudio; b.ObjectDeclineAudio = declineAudio;
		});
		UnityEngine.Events.UnityAction[] keys = { bet.Add0, bet.Add1, bet.Add2, bet.Add3, bet.Add4, bet.Add5, bet.Add6, bet.Add7, bet.Add8, bet.Add9 };
		// keys[k] goes to the button named Key plus k, so Key0 adds 0.
		for (int k = 0; k < 10; k++) Btn("Key" + k, board, keys[k]);
		Btn("Del", board, bet.del);
		Btn("Bet", board, bet.bet);
	}

	static void Results(GameObject table, string prefix)
	{
		// Plain labels come first: prefix n gives n1 to n23.
		for (int i = 1; i <= 23; i++) Label(prefix + i, table);
		// Each pair label is the prefix followed by the pair string. For example, prefix n and
		// pair "1n2" give the label n1n2.
		foreach (string pair in new[] { "1" + prefix + "2", "1" + prefix + "3", "2" + prefix + "1", "2" + prefix + "3", "3" + prefix + "1", "3" + prefix + "2" })
			Label(prefix + pair, table);
	}
}
