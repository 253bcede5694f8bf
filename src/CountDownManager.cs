/*
 * Fetches the current round's end time and result values from a server, caches them in PlayerPrefs
 * and shows them on the jackpot canvas, then runs a per-second countdown to the live draw. Start
 * posts the saved credit and fbid, parses the JSON reply into MyObject and compares lstupdate with
 * the stored ServerEndTime. That comparison either flags SpinningManager to check past results or
 * redraws the saved bet lists, and Start then calls CalStartCountDown. CalStartCountDown turns the
 * end time into seconds, schedules local notifications, builds the jackpot base and clears the
 * static StopCountFlag, which lets FixedUpdate tick the counter. At 00:00, Counting disables tab
 * buttons, swaps music, picks a random prize, starts the draw animators and sets StopCountFlag
 * again, which stops ticking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDownManager : MonoBehaviour
{	
	public GameObject Rounding;
	public GameObject Text_CountDown;
	public GameObject Opening;
	public GameObject BetBoard;
	public GameObject BetBoard4D;
	public Text TextFinalJackport;
	public Text Game1CountDownText;			
	private Text Game2CountDownText;		
	private Text Game3CountDownText;
	private Text Game4CountDownText;
	private Text Game5CountDownText;
	private Text Game6CountDownText; 
	public Text JackportText;
	public GameObject JackportDisplay;
	public Text TextDrawGameType;


	private float hours;
	private float seconds;
	private float minutes;
	private float miniseconds;
	private string sOutTmp;

	/// <summary>
	/// Seconds left until the draw. CalStartCountDown sets it and DisplayCountDown lowers it by one
	/// per elapsed second.
	/// </summary>
	private int Record1;		// Total Records
	private int Record2;		
	private int Record3;
	private int Record4;
	private int Record5;
	private int Record6;

	/// <summary>
	/// Counts up while Record1 counts down, starting at 3600 - Record1. For example, 1530 seconds
	/// left gives 2070. JPCounting turns it into the live jackpot increase.
	/// </summary>
	private int JackportRecord;

	private int nMin;			// temp records
	private int nHour;
	private int nSec;
	private int nMiliSec;

	private string sTmp;
	private string[] strGameEndTime;

	/// <summary>
	/// Wall-clock time in whole seconds. CurrentTime advances it one step per countdown tick until
	/// it reaches the present second.
	/// </summary>
	private long mySeconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
	private int  myMillisecond;

	private string sfbname1; 	//fb names
	private string sfbname2;
	private string sfbname3;

	private string sgame1leadscore;
	private string sgame2leadscore;
	private string sgame3leadscore;

	private long Jackport;
	private long JackportExtra;
	private long JackportExtraLive;

	private ResultDownload getEndtimeScript; 

	private AudioSource MainMusicAudio; 
	public GameObject ObjectMainMusicAudio;

	private AudioSource DrawMusicAudio; 
	public GameObject ObjectDrawMusicAudio;

	private string PrizeSelected=string.Empty;

	private TabViewControl TabControl;
	private ResultDownload ResultDownloadScript;

	public GameObject SwitchResultDownload;
	public Text TextCountdown10;

	private Text[] textValue;

	/// <summary>
	/// Starts true, so nothing ticks before the server reply arrives. CalStartCountDown clears it
	/// and the 00:00 branch of Counting sets it again, and that branch is guarded by the flag.
	/// </summary>
	static public bool StopCountFlag = true; 

	private string game1endtime;

	public GameObject betlist4d; 
	public GameObject betlist;
	private string highscore_url = "https://lottery.example/myapplocation/lottery/getendtime_result.php";

	/// <summary>
	/// Seconds before the draw at which the notification delay is aimed; 600 is ten minutes.
	/// </summary>
	int NotifySecRemainPriorLive =600; 

	void Update()
    {
	
    }
	/// <summary>
	/// Runs as a coroutine, so the method resumes after the web request finishes and the code below
	/// yield sees the completed download.
	/// </summary>
	public IEnumerator Start ()
	{

		// Needs a scene object named BottomCanvas that carries a TabViewControl, which Counting
		// uses to switch tabs at 00:00.
		TabControl = GameObject.Find("BottomCanvas").GetComponent<TabViewControl>();

		MainMusicAudio = ObjectMainMusicAudio.GetComponent<AudioSource>();
		DrawMusicAudio = ObjectDrawMusicAudio.GetComponent<AudioSource>();


		int UserCredit = PlayerPrefs.GetInt("Credit");
		string fbid = PlayerPrefs.GetString ("fbid");

		WWWForm form = new WWWForm();
		form.AddField( "game", "MyGameName" );
		form.AddField("usercredit", UserCredit.ToString());
		form.AddField("fbid", fbid);

		// The form fields are sent as a POST; yield returns only once the response or an error is
		// in.
		WWW download = new WWW( highscore_url, form );
		yield return download;

		// On error the method only prints and ends. CalStartCountDown is never called, so
		// StopCountFlag stays true and no countdown runs.
		if(!string.IsNullOrEmpty(download.error) ) {
			print( "Error downloading: " + download.error);
		} else {

			MyObject obj = JsonUtility.FromJson<MyObject>(download.text);	
			game1endtime = obj.game1endtime;




			PlayerPrefs.SetString("game1endtime",obj.game1endtime);





			PlayerPrefs.SetString ("ServerHour", obj.lstupdate);
			// First run: no saved round marker yet, so the reply's lstupdate becomes the marker
			// and no past-result check is requested.
			if (!PlayerPrefs.HasKey ("ServerEndTime")) {

				PlayerPrefs.SetString ("ServerEndTime", obj.lstupdate);				
				SpinningManager.wantCheckPassResult = false;
			}
			else{
				// A different lstupdate means the server moved to a new round since the marker was
				// saved, so SpinningManager is told to check past results.
				if (obj.lstupdate != PlayerPrefs.GetString ("ServerEndTime")) 
				{
					PlayerPrefs.SetString ("ServerEndTime", obj.lstupdate);				
					SpinningManager.wantCheckPassResult = true;		
				}
				else
				{
					// Same round as last time, so the saved bet lists are rebuilt. Rows 1..total
					// are shown and filled, and rows total+1..30 are hidden. For example, total 3
					// shows betlist1d to betlist3d and hides betlist4d to betlist30d.
					SpinningManager.wantCheckPassResult = false;
					int total_4dbetlist = PlayerPrefs.GetInt("4dTotalBetlist");

					for (int i = 1; i < total_4dbetlist + 1; i++) 
					{
						
						string betlistNo = "betlist"+i.ToString()+"d";
						var DownloadFrame = betlist4d.transform.Find (betlistNo).gameObject;
						DownloadFrame.SetActive(true);
						// Each DBtoList call fills the labels of one slot in both the 4D and the
						// regular list, whichever loop calls it.
						DBtoList(i);


					} //endof for-loop
					// Counts down from 30, so every row above the saved total is hidden; a row
					// named here must exist under betlist4d or Find returns null.
					for (int i = 30; i > total_4dbetlist; i--) {
					
						string betlistNo = "betlist"+i.ToString()+"d";
						var DownloadFrame = betlist4d.transform.Find (betlistNo).gameObject;
						DownloadFrame.SetActive(false);

					}


					int total_betlist = PlayerPrefs.GetInt("TotalBetlist");
					for (int i = 1; i < total_betlist + 1; i++) {
					
						string betlistNo = "betlist"+i.ToString();
						var DownloadFrame = betlist.transform.Find (betlistNo).gameObject;
						DownloadFrame.SetActive(true);
						DBtoList(i);

					} //endof for-loop		
					for (int i = 30; i > total_betlist; i--) {

						string betlistNo = "betlist"+i.ToString();
						var DownloadFrame = betlist.transform.Find (betlistNo).gameObject;
						DownloadFrame.SetActive(false);

					}
				}
			}	




			// Runs before the result labels are filled, so the countdown and notifications start
			// even though the label loop comes after.
			CalStartCountDown(game1endtime);			

			var canvas = GameObject.Find("JackportCanvas");			
			// Takes every Text under JackportCanvas and matches it by object name. Each match
			// shows the value and also stores it in PlayerPrefs under the same name.
			textValue = canvas.GetComponentsInChildren<Text>();
			for(int i=0; i < textValue.Length; i++) {
				if(textValue[i].name == "n1") {
					textValue[i].text = obj.n1;
					PlayerPrefs.SetString("n1",obj.n1);
				}
				if(textValue[i].name == "n2") {

					textValue[i].text = obj.n2;
					PlayerPrefs.SetString("n2",obj.n2);
				}
				if(textValue[i].name == "n3") {
					textValue[i].text = obj.n3; 	
					PlayerPrefs.SetString("n3",obj.n3);
				}
				if(textValue[i].name == "n4") {
					textValue[i].text = obj.n4; 	
					PlayerPrefs.SetString("n4",obj.n4);
				}
				if(textValue[i].name == "n5") {
					textValue[i].text = obj.n5; 
					PlayerPrefs.SetString("n5",obj.n5);
				}
				if(textValue[i].name == "n6") {
					textValue[i].text = obj.n6; 
					PlayerPrefs.SetString("n6",obj.n6);
				}
				if(textValue[i].name == "n7") {
					textValue[i].text = obj.n7; 
					PlayerPrefs.SetString("n7",obj.n7);
				}
				if(textValue[i].name == "n8") {
					textValue[i].text = obj.n8; 
					PlayerPrefs.SetString("n8",obj.n8);
				}
				if(textValue[i].name == "n9") {
					textValue[i].text = obj.n9; 
					PlayerPrefs.SetString("n9",obj.n9);
				}
				if(textValue[i].name == "n10") {
					textValue[i].text = obj.n10; 
					PlayerPrefs.SetString("n10",obj.n10);
				}
				if(textValue[i].name == "n11") {
					textValue[i].text = obj.n11; 
					PlayerPrefs.SetString("n11",obj.n11);
				}
				if(textValue[i].name == "n12") {
					textValue[i].text = obj.n12; 
					PlayerPrefs.SetString("n12",obj.n12);
				}
				if(textValue[i].name == "n13") {
					textValue[i].text = obj.n13; 
					PlayerPrefs.SetString("n13",obj.n13);
				}
				if(textValue[i].name == "n14") {
					textValue[i].text = obj.n14; 
					PlayerPrefs.SetString("n14",obj.n14);
				}
				if(textValue[i].name == "n15") {
					textValue[i].text = obj.n15; 
					PlayerPrefs.SetString("n15",obj.n15);
				}
				if(textValue[i].name == "n16") {
					textValue[i].text = obj.n16; 
					PlayerPrefs.SetString("n16",obj.n16);
				}
				if(textValue[i].name == "n17") {
					textValue[i].text = obj.n17; 
					PlayerPrefs.SetString("n17",obj.n17);
				}
				if(textValue[i].name == "n18") {
					textValue[i].text = obj.n18; 
					PlayerPrefs.SetString("n18",obj.n18);
				}
				if(textValue[i].name == "n19") {
					textValue[i].text = obj.n19; 
					PlayerPrefs.SetString("n19",obj.n19);
				}
				if(textValue[i].name == "n20") {
					textValue[i].text = obj.n20; 
					PlayerPrefs.SetString("n20",obj.n20);
				}

				if(textValue[i].name == "n21") {
					textValue[i].text = obj.n21; 
					PlayerPrefs.SetString("n21",obj.n21);
				}
				if(textValue[i].name == "n22") {
					textValue[i].text = obj.n22; 
					PlayerPrefs.SetString("n22",obj.n22);
				}

				if(textValue[i].name == "n23") {
					textValue[i].text = obj.n23; 
					PlayerPrefs.SetString("n23",obj.n23);
				}

				// Pair labels show two values joined by a space. For example, n1n2 shows n1, a
				// space, then n2, and that joined string is cached.
				if(textValue[i].name == "n1n2") {
					textValue[i].text = obj.n1 +" "+obj.n2; 
					PlayerPrefs.SetString("n1n2",obj.n1+" "+obj.n2);
				}

				if(textValue[i].name == "n1n3") {
					textValue[i].text = obj.n1 +" "+obj.n3; 
					PlayerPrefs.SetString("n1n3",obj.n1 +" "+obj.n3);
				}
				if(textValue[i].name == "n2n1") {
					textValue[i].text = obj.n2 +" "+obj.n1; 
					PlayerPrefs.SetString("n2n1",obj.n2 +" "+obj.n1);
				}
				if(textValue[i].name == "n2n3") {
					textValue[i].text = obj.n2 +" "+obj.n3; 
					PlayerPrefs.SetString("n2n3",obj.n2 +" "+obj.n3);
				}
				if(textValue[i].name == "n3n1") {
					textValue[i].text = obj.n3 +" "+obj.n1; 
					PlayerPrefs.SetString("n3n1",obj.n3 +" "+obj.n1);
				}
				if(textValue[i].name == "n3n2") {
					textValue[i].text = obj.n3 +" "+obj.n2; 
					PlayerPrefs.SetString("n3n2",obj.n3 +" "+obj.n2);
				}

				// This label gets fixed text with separators, while the stored value is the bare
				// number.
				if(textValue[i].name == "Passjackport1") {
					textValue[i].text = "3,000,000++"; 
					PlayerPrefs.SetString("Passjackport1","3000000");
				}

				if(textValue[i].name == "p1") {
					textValue[i].text = obj.p1; 
					PlayerPrefs.SetString("p1",obj.p1);
				}
				if(textValue[i].name == "p2") {
					textValue[i].text = obj.p2; 
					PlayerPrefs.SetString("p2",obj.p2);
				}
				if(textValue[i].name == "p3") {
					textValue[i].text = obj.p3; 	
					PlayerPrefs.SetString("p3",obj.p3);
				}
				if(textValue[i].name == "p4") {
					textValue[i].text = obj.p4; 	
					PlayerPrefs.SetString("p4",obj.p4);
				}
				if(textValue[i].name == "p5") {
					textValue[i].text = obj.p5; 
					PlayerPrefs.SetString("p5",obj.p5);
				}

				if(textValue[i].name == "p6") {
					textValue[i].text = obj.p6; 	
					PlayerPrefs.SetString("p6",obj.p6);
				}
				if(textValue[i].name == "p7") {
					textValue[i].text = obj.p7; 
					PlayerPrefs.SetString("p7",obj.p7);
				}
				if(textValue[i].name == "p8") {
					textValue[i].text = obj.p8; 
					PlayerPrefs.SetString("p8",obj.p8);
				}
				if(textValue[i].name == "p9") {
					textValue[i].text = obj.p9; 
					PlayerPrefs.SetString("p9",obj.p9);
				}
				if(textValue[i].name == "p10") {
					textValue[i].text = obj.p10; 
					PlayerPrefs.SetString("p10",obj.p10);
				}
				if(textValue[i].name == "p11") {
					textValue[i].text = obj.p11; 
					PlayerPrefs.SetString("p11",obj.p11);
				}
				if(textValue[i].name == "p12") {
					textValue[i].text = obj.p12; 
					PlayerPrefs.SetString("p12",obj.p12);
				}

				if(textValue[i].name == "p13") {
					textValue[i].text = obj.p13; 
					PlayerPrefs.SetString("p13",obj.p13);
				}
				if(textValue[i].name == "p14") {
					textValue[i].text = obj.p14; 
					PlayerPrefs.SetString("p14",obj.p14);
				}
				if(textValue[i].name == "p15") {
					textValue[i].text = obj.p15; 
					PlayerPrefs.SetString("p15",obj.p15);
				}
				if(textValue[i].name == "p16") {
					textValue[i].text = obj.p16; 
					PlayerPrefs.SetString("p16",obj.p16);
				}
				if(textValue[i].name == "p17") {
					textValue[i].text = obj.p17; 
					PlayerPrefs.SetString("p17",obj.p17);
				}
				if(textValue[i].name == "p18") {
					textValue[i].text = obj.p18; 
					PlayerPrefs.SetString("p18",obj.p18);
				}

				if(textValue[i].name == "p19") {
					textValue[i].text = obj.p19; 
					PlayerPrefs.SetString("p19",obj.p19);
				}
				if(textValue[i].name == "p20") {
					textValue[i].text = obj.p20; 
					PlayerPrefs.SetString("p20",obj.p20);
				}
				if(textValue[i].name == "p21") {
					textValue[i].text = obj.p21; 
					PlayerPrefs.SetString("p21",obj.p21);
				}

				if(textValue[i].name == "p22") {
					textValue[i].text = obj.p22; 
					PlayerPrefs.SetString("p22",obj.p22);
				}

				if(textValue[i].name == "p23") {
					textValue[i].text = obj.p23; 
					PlayerPrefs.SetString("p23",obj.p23);
				}

				// Same pairing scheme as the n pairs, applied to the p values.
				if(textValue[i].name == "p1p2") {
					textValue[i].text = obj.p1 +" "+obj.p2; 
					PlayerPrefs.SetString("p1p2",obj.p1+" "+obj.p2);
				}

				if(textValue[i].name == "p1p3") {
					textValue[i].text = obj.p1 +" "+obj.p3; 
					PlayerPrefs.SetString("p1p3",obj.p1 +" "+obj.p3);
				}
				if(textValue[i].name == "p2p1") {
					textValue[i].text = obj.p2 +" "+obj.p1; 
					PlayerPrefs.SetString("p2p1",obj.p2 +" "+obj.p1);
				}
				if(textValue[i].name == "p2p3") {
					textValue[i].text = obj.p2 +" "+obj.p3; 
					PlayerPrefs.SetString("p2p3",obj.p2 +" "+obj.p3);
				}
				if(textValue[i].name == "p3p1") {
					textValue[i].text = obj.p3+" "+obj.p1; 
					PlayerPrefs.SetString("p3p1",obj.p3+" "+obj.p1);
				}
				if(textValue[i].name == "p3p2") {
					textValue[i].text = obj.p3 +" "+obj.p2; 
					PlayerPrefs.SetString("p3p2",obj.p3 +" "+obj.p2);
				}



				if(textValue[i].name == "Passjackport1") {
					textValue[i].text = "3,000,000++"; 
					PlayerPrefs.SetString("Passjackport1","3000000");
				}





			}

		}
	}



	/// <summary>
	/// Expects "H:M:S" with at least three colon-separated integers, and int.Parse throws
	/// otherwise. For example, "0:25:30" gives 0*3600 + 25*60 + 30 = 1530 seconds.
	/// </summary>
	public void CalStartCountDown(string game1endtime)
	{
		
		// Game1 Counter
		sTmp = game1endtime;
		strGameEndTime = sTmp.Split (':');
		nHour = int.Parse (strGameEndTime [0] );
		nMin = int.Parse (strGameEndTime [1]);
		nSec = int.Parse (strGameEndTime [2]);
		Record1 = nHour * 3600 + nMin * 60 + nSec;  
		// Resets the tick base to now, so time spent waiting for the download is not counted as
		// elapsed countdown seconds.
		mySeconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
		// Notifications are scheduled from the freshly parsed remaining seconds, before any
		// ticking.
		SetAndroidNotification(Record1);


		//====================================
		//Jackport Counter - to save for next time
		JackportRecord = 3600-Record1;
		// The saved Jackport string must hold a whole number; long.Parse throws on an empty or
		// non-numeric value.
		string Jackport_num = PlayerPrefs.GetString ("Jackport");
		Jackport = long.Parse (Jackport_num);

		// Reads the two characters at index 8 and 9 of the saved lstupdate, so that string must be
		// at least 10 characters long.
		string substr = PlayerPrefs.GetString ("ServerHour").Substring (8, 2);

		// Each unit of those two digits adds 360000. For example, "07" gives 2,520,000, which is
		// saved and added to the jackpot base.
		JackportExtra = long.Parse (substr) * 360000;
		PlayerPrefs.SetString ("JackportExtra", (JackportExtra).ToString ());
		Jackport = Jackport + JackportExtra;

		//====================================
		CountDownManager.StopCountFlag = false; 		
	}

////////////////////
	void FixedUpdate ()
	{
		// FixedUpdate runs on the physics timestep, often several times per second, but
		// CurrentTime only advances when a whole second has passed.
		if ( CountDownManager.StopCountFlag == false) {
			CurrentTime ();					
		}

	}

	void CurrentTime ()
	{
		// Now is read once, so the loop below catches up exactly to this second. For example,
		// after a 3-second stall it runs three steps.
		System.DateTime mytime = System.DateTime.Now;

		// One count for each second gone since the last, so a pause loses no time.
		while (mySeconds < mytime.Ticks / System.TimeSpan.TicksPerSecond && CountDownManager.StopCountFlag == false) {

			// Bumped before displaying, so mySeconds always marks the last second already counted.
			mySeconds++;
			DisplayCountDown ();

		}
	
	}

	/// <summary>
	/// One countdown step: every record loses a second and the jackpot counter gains one.
	/// </summary>
	void DisplayCountDown ()
	{
		// Game 1 Display
		Record1--;
		JackportRecord++;

		Record2--;
		Record3--;	
		Record4--;
		Record5--;	
		Record6--;	

		// Game 1 Countdown
		Game1CountDownText.text = Counting (Record1);
		// The jackpot label is updated every tick alongside the countdown label.
		JackportText.text = JPCounting (JackportRecord);
	}

	string Counting (int Record)
	{
		// Uses integer division before storing into the float fields. For example, 1530 gives
		// hours 0, minutes 25 and seconds 30, shown as "25:30".
		hours = Record / 3600;
		minutes = (int)(Record / 60 - hours * 60);
		seconds = (int)(Record - hours * 3600 - minutes * 60);

		// Hours are left out of the string, so 3725 seconds becomes minutes 2 and seconds 5 and
		// shows "02:05".
		sOutTmp = minutes.ToString ("00") + ":" + seconds.ToString ("00");

		// Only in the last minute and only when tab position is neither 3 nor 4 does the bottom
		// banner show the seconds left to the draw.
		if (minutes==0 && seconds >0 && seconds<=59 && PlayerPrefs.GetInt("Tabposition") !=3 && PlayerPrefs.GetInt("Tabposition")!=4) {
			if (seconds > 9 && seconds <= 59) {
				TextCountdown10.text = "00:" + seconds.ToString () + " to live draw";
			}
			else if (seconds > 0 && seconds <= 9) {
				// Single-digit seconds get a padding zero. For example, 7 shows "00:07 to live
				// draw".
				TextCountdown10.text = "00:0" + seconds.ToString () + " to live draw";

			}
		}else if (minutes==0 && seconds ==0  && PlayerPrefs.GetInt("Tabposition") !=3&& PlayerPrefs.GetInt("Tabposition")!=4) {
			// At 00:00 the banner is cleared and the tab is switched. It picks tab 3 if regular
			// bets exist, tab 4 if only 4D bets exist, and tab 3 when neither exists.
			TextCountdown10.text= string.Empty;
			if (PlayerPrefs.GetInt ("TotalBetlist") > 0) {
				TabControl.TabBtn3 ();
			} else if (PlayerPrefs.GetInt ("TotalBetlist") == 0 && PlayerPrefs.GetInt ("4dTotalBetlist") > 0) {
				TabControl.TabBtn4 ();
			} 
			else {
				TabControl.TabBtn3 ();
			}


		} else if (minutes ==0 && seconds <= 59) {

			// Already on tab 3 or 4 during the last minute, the banner is kept empty.
			if (PlayerPrefs.GetInt("Tabposition") ==3 || PlayerPrefs.GetInt("Tabposition")==4) {
				TextCountdown10.text= string.Empty;
			}
		}


		// The StopCountFlag check keeps this draw-start block to a single pass, since the flag is
		// set inside it.
		if (minutes == 0 && seconds == 0 && CountDownManager.StopCountFlag == false) {

			var parent = GameObject.Find ("BottomCanvas");			
			var button = parent.GetComponentsInChildren<Button>();
			for(int i=0; i < button.Length; i++) {
				// Disables only the buttons named Btn1, Btn2 and Btn5 under BottomCanvas; others
				// stay usable during the draw.
				if(button[i].name == "Btn1" || button[i].name == "Btn2" || button[i].name == "Btn5") {
					button[i].interactable=false;
				}
			}

			SwitchResultDownload.SetActive(true);
			// Music is swapped only when the main track is playing and the user is on tab 3 or 4;
			// otherwise both tracks are left as they are.
			if (MainMusicAudio.isPlaying) {
				
				if (PlayerPrefs.GetInt("Tabposition") == 3 || PlayerPrefs.GetInt("Tabposition")==4) {
					MainMusicAudio.Stop ();
					DrawMusicAudio.Play ();
				}
			}
	
			// Stored so other scripts can read that a draw is in progress.
			PlayerPrefs.SetInt ("IsDrawing", 1);
			RandomDrawPrize ();
			// Setting the flag here also ends the catch-up loop in CurrentTime on this very step.
			CountDownManager.StopCountFlag = true;


			Opening.GetComponent<Animator> ().enabled = true;
			// BetMode 0 animates the 4D board; any other value animates the regular board. The
			// other board's animator is turned off.
			if (PlayerPrefs.GetInt ("BetMode") == 0) {
				BetBoard4D.GetComponent<Animator> ().enabled = true;
				BetBoard.GetComponent<Animator> ().enabled = false;
			} else {
				BetBoard4D.GetComponent<Animator> ().enabled = false;
				BetBoard.GetComponent<Animator> ().enabled = true;
			}		
		
			Rounding.SetActive (false);
			JackportDisplay.SetActive (false);
			Text_CountDown.SetActive (false);
			// Freezes the jackpot label at the value reached when the countdown hit zero.
			TextFinalJackport.text = JPCounting (JackportRecord);


		}
		return sOutTmp;
	}

	/// <summary>
	/// Returns the jackpot base plus 100 per counted second. For example, a JackportRecord of 2070
	/// adds 207,000 to Jackport.
	/// </summary>
	string JPCounting(int Record)
	{
		miniseconds = (int)(Record - ( minutes * 60 + seconds ) );  

		JackportExtraLive = Record*100;

		// Record*100 is a multiple of 10000 only when Record is a multiple of 100, so the running
		// extra is saved every 100 ticks.
		if(JackportExtraLive % 10000 ==0 ) {

			PlayerPrefs.SetString ("JackportExtra", (JackportExtra+JackportExtraLive).ToString ());
		}

		long jackporttotal = Jackport + JackportExtraLive;
		string sOutTmp = jackporttotal.ToString ();

		return sOutTmp;
	}

	void RandomDrawPrize()
	{
		// Integer Random.Range excludes the upper bound, so nPrize is 1 to 5.
		int nPrize = UnityEngine.Random.Range(1, 6);
		switch (nPrize)
		{

		case 1:	
			PrizeSelected="1st Prize";
			PlayerPrefs.SetString("RandomPrize","n1");
			break;
		case 2:
			PrizeSelected="2nd Prize";
			PlayerPrefs.SetString("RandomPrize","n2");
			break;
		case 3:
			PrizeSelected="3th Prize";
			PlayerPrefs.SetString("RandomPrize","n3");
			break;
		case 4:
			PrizeSelected="Special";
			// Picks 4 to 13, so the stored key is one of n4 to n13.
			int nSpecial = UnityEngine.Random.Range(4, 14);
			PlayerPrefs.SetString("RandomPrize","n"+nSpecial);
			break;
		case 5:
			PrizeSelected="Consolation";
			// Picks 14 to 23, so the stored key is one of n14 to n23.
			int nConsolation = UnityEngine.Random.Range(14, 24);
			PlayerPrefs.SetString("RandomPrize","n"+nConsolation);
			break;

		default:
			PrizeSelected="1st Prize";
			PlayerPrefs.SetString("RandomPrize","n1");
			break;
		}

		// The prize label is shown, while the chosen result key stays in PlayerPrefs under
		// RandomPrize for other scripts.
		TextDrawGameType.text = PrizeSelected;

	}



	/// <summary>
	/// Fills the three labels of one slot in each bet list from saved strings. The 4D list reads
	/// "4dbetlist{slot}" into labels bl{slot}1d to bl{slot}3d, and the regular list reads
	/// "betlist{slot}" into bl{slot}1 to bl{slot}3.
	/// </summary>
	void DBtoList(int betitemslot)
	{


		string strfbname;
		string bl4d;
		string bl4d1d;
		string bl4d2d;


		strfbname= "4dbetlist" + betitemslot.ToString ();
		bl4d = "bl" + betitemslot.ToString () + "1d";
		bl4d1d = "bl" + betitemslot.ToString () + "2d";
		bl4d2d = "bl" + betitemslot.ToString () + "3d";
		string fbname = PlayerPrefs.GetString (strfbname);

		var canvas = betlist4d.GetComponentsInChildren<Text>();
		for(int i=0; i < canvas.Length; i++) {
			if(canvas[i].name == bl4d) {
				// The 4D string splits at fixed index 4 and at the first '|'. For example,
				// "123405|9" gives "1234", "05" and "9". It needs at least four characters before
				// the '|'.
				canvas[i].text =  fbname.Substring (0, 4);
			}
			if(canvas[i].name == bl4d1d) {
				canvas[i].text =  fbname.Substring (4, fbname.IndexOf ("|") + 1-5);
			}
			if(canvas[i].name == bl4d2d) {
				canvas[i].text =  fbname.Substring (fbname.IndexOf ("|") + 1, fbname.Length - (fbname.IndexOf ("|") + 1));
			}
		}

		strfbname= "betlist" + betitemslot.ToString ();
		bl4d = "bl" + betitemslot.ToString () + "1";
		bl4d1d = "bl" + betitemslot.ToString () + "2";
		bl4d2d = "bl" + betitemslot.ToString () + "3";
		 fbname = PlayerPrefs.GetString (strfbname);

		canvas = betlist.GetComponentsInChildren<Text>();
		for(int i=0; i < canvas.Length; i++) {
			if(canvas[i].name == bl4d) {
				// The regular string is cut at fixed positions. For example, "123456789" gives
				// "1234", "5678" and "9", so it needs at least 8 characters.
				canvas[i].text =  fbname.Substring (0, 4);
			}
			if(canvas[i].name == bl4d1d) {
				canvas[i].text =  fbname.Substring (4, 4);
			}
			if(canvas[i].name == bl4d2d) {
				canvas[i].text =  fbname.Substring (8, fbname.Length-8);
			}
		}

	}



	/// <summary>
	/// Schedules two local notifications with ids 1 and 2, each with a randomly picked message from
	/// the six below.
	/// </summary>
	void SetAndroidNotification(int SecRemainTolive)
	{
		string[] notifymode=new string[6]; 

		notifymode[0]="Today could be your lucky day!";
		notifymode[1]="Come and find out if you are lucky today";
		notifymode[2]="Remember to bet your numbers for jackpot!";
		notifymode[3]="Bet and believe in something beyond belief!";
		notifymode[4]="Bet to become the next jackpot winner!";
		notifymode[5]="This is Last Call For Jackpot Bets!";
		int NotifyTime;

		// With more than 600 seconds left, the delay is remaining - 600 + 3600. For example, 1530
		// gives 930 + 3600 = 4530.
		if (SecRemainTolive > NotifySecRemainPriorLive) {
			NotifyTime = SecRemainTolive - NotifySecRemainPriorLive;

			NotifyTime = NotifyTime + 3600;
			LocalNotification.SendNotification(1, NotifyTime, "4D Lottery Game", notifymode[UnityEngine.Random.Range(0, 6)], new Color32(0xff, 144, 0, 255), true, false, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
			// The second notification uses the same delay plus 259200.
			LocalNotification.SendNotification(2, (long)NotifyTime + 259200, "4D Lottery Game", notifymode[UnityEngine.Random.Range(0, 6)], new Color32(0xff, 144, 0, 255), true, false, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);

		} else {
			// With 600 seconds or fewer left, the delay is 3600 - 600 + remaining. For example,
			// 300 gives 3300.
			NotifyTime = 3600-NotifySecRemainPriorLive+SecRemainTolive;
			LocalNotification.SendNotification(1, NotifyTime, "4D Lottery Game", notifymode[UnityEngine.Random.Range(0, 6)], new Color32(0xff, 144, 0, 255), true, false, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
			LocalNotification.SendNotification(2, (long)NotifyTime + 259200, "4D Lottery Game", notifymode[UnityEngine.Random.Range(0, 6)], new Color32(0xff, 144, 0, 255), true, false, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);


		}
	}

	/// <summary>
	/// Shape of the server JSON for JsonUtility. Fields are matched to keys by name, and a missing
	/// key leaves its string null.
	/// </summary>
	[System.Serializable]
	private class MyObject {  
		/// <summary>
		/// Colon-separated end time parsed by CalStartCountDown.
		/// </summary>
		public string game1endtime;

		/// <summary>
		/// Result values shown on JackportCanvas labels of the same name; RandomDrawPrize picks
		/// among n1 to n23.
		/// </summary>
		public string n1;
		public string n2;
		public string n3;
		public string n4;
		public string n5;

		public string n6;
		public string n7;
		public string n8;
		public string n9;
		public string n10;

		public string n11;
		public string n12;
		public string n13;
		public string n14;
		public string n15;

		public string n16;
		public string n17;
		public string n18;
		public string n19;
		public string n20;
		public string n21;
		public string n22;
		public string n23;


		public string p1;
		public string p2;
		public string p3;
		public string p4;
		public string p5;

		public string p6;
		public string p7;
		public string p8;
		public string p9;
		public string p10;

		public string p11;
		public string p12;
		public string p13;
		public string p14;
		public string p15;

		public string p16;
		public string p17;
		public string p18;
		public string p19;
		public string p20;
		public string p21;
		public string p22;
		public string p23;

		/// <summary>
		/// Round marker compared with the saved ServerEndTime; its characters at index 8 and 9 also
		/// feed the jackpot extra.
		/// </summary>
		public string lstupdate;
	} 
}
