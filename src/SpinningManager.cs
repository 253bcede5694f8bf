/*
 * Runs one timed lottery draw: swipes on the touch screen start the draw and change the spinning
 * drum's animation speed, and a countdown driven by wall-clock seconds picks four balls, one digit
 * at a time, from a stored prize number. After the last ball it shows the result canvases. It then
 * checks the player's stored bets against the drawn numbers kept in PlayerPrefs, first for a
 * four-digit game with staked amounts and then for a two-number jackpot game with fixed prizes.
 * Each win is added to the stored TotalMoney string, counted up through public static fields and
 * reported as a leaderboard score. An earlier draw stored under "p" keys is checked the same way
 * whenever wantCheckPassResult is set, but the bet list is not labelled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


public class SpinningManager : MonoBehaviour {

	public Text Text_4DResult;
	public GameObject EnabledRoller;
	float hours;
	float seconds;
	float minutes;
	float miniseconds;
	/// <summary>
	/// Countdown value in seconds. It drops by one each time the wall-clock second changes after
	/// the draw starts, so from 40 the four balls are picked on the 10th, 20th, 30th and 40th tick.
	/// </summary>
	int Record1=40;
	string sOutTmp=null;
	int nMin=0;
	int nHour=0;
	int nSec=0;
	int nMiliSec=0;
	string[] strGameEndTime;
	/// <summary>
	/// Last wall-clock second seen by CurrentTime, used to spot the change to a new second.
	/// </summary>
	int mySeconds=0;
	int myMillisecond=100;
	/// <summary>
	/// Cleared when the countdown reaches zero, so the last ball and the results table are only
	/// triggered once.
	/// </summary>
	private bool EnabledCountDown = true;
	
	public float minSwipeDistY;
	public float minSwipeDistX;
	private Vector2 startPos;
	public Text testtext;
	float speedupdefault=0.5f;
	/// <summary>
	/// Bounds and step for the drum Animator speed. Swipes move it by 0.3: from a speed of 1, two
	/// swipes down give 1.3 and then 1.6, and no further increase follows because 1.6 is not below
	/// 1.5.
	/// </summary>
	float speedupmin=0.1f;
	float speedupmax=1.5f;
	float speedupstep=0.3f;
	string sfbname1;
	string sfbname2;
	string sfbname3;
	string sgame1leadscore;
	string sgame2leadscore;
	string sgame3leadscore;
	/// <summary>
	/// Set by the first swipe down that qualifies. Until then FixedUpdate does not run the
	/// countdown.
	/// </summary>
	bool StartGameFlag;
	int TotalBet=30;
	GameObject getpipelocation;
	GameObject blocks;
	Animator anim;
	/// <summary>
	/// Slots 0-2 hold the top three numbers, 3-12 the next ten and 13-22 the last ten. Verifybet
	/// and VerifybetPast each overwrite the array before they use it.
	/// </summary>
	string[] aResultAll = new string[24];
	GameObject gRoller;
	public GameObject betlist;
	public GameObject betlist4D;
	public GameObject MoneyFailing;
	/// <summary>
	/// Set to true whenever a credit coroutine begins counting a win.
	/// </summary>
	public static bool ShowCoinCounting=false;
	/// <summary>
	/// Request flag for checking the earlier draw. FixedUpdate consumes it once per request.
	/// </summary>
	public static bool wantCheckPassResult=false;
	float fTime;
	Text[] textList;
	int CreditTextIndex;
	/// <summary>
	/// Increment used for the count-up display, chosen by the size of the win in each credit
	/// coroutine.
	/// </summary>
	public static long nCountStep=1000;
	public static long nBeforeCredit;
	/// <summary>
	/// Balance read from PlayerPrefs before the win is added. Both credit coroutines set it
	/// together with nCurMoney.
	/// </summary>
	public static long nTmpMoney;
    public static long nCurMoney;
	string sCurMoney;
	public GameObject TextGoodLuck;
	public GameObject TextJackportWinner;
	public GameObject TextCongratulation;
	public Text TextTotalWon;
	/// <summary>
	/// Amount of the most recent win; each credit coroutine overwrites it.
	/// </summary>
	public static long TotalWon=0;
	/// <summary>
	/// Sum of all four-digit winnings in one verification pass. It is reset to zero at the start of
	/// each pass.
	/// </summary>
	long Total4DWon=0;
	public GameObject BtnNext;
	public Vector3 direction;
    public float speed;
	bool MoveTextFlag=false;
	string[] sResultTop3;
	string[] sResultSpecial;
	string[] sResultConsolidation;
	AudioSource SelectedAudio;
	public GameObject ObjectSelectedAudio;
	
	/// <summary>
	/// While true, swipes leave the drum and the draw untouched.
	/// </summary>
	public static bool bNoInternetAccess=false;


void Start()
{
	// Caches the sound played per revealed digit and looks up scene objects by name: the pipe
	// transform that picked balls move to, the entry object hidden on the first swipe down, and
	// the roller whose Animator speed the swipes change.
	SelectedAudio=ObjectSelectedAudio.GetComponent<AudioSource>();
	getpipelocation = GameObject.Find("localreference"); 
	blocks = GameObject.Find("EntryBall"); 
	gRoller = GameObject.Find("RollerFan"); 
	
	testtext.text = "Swipe to start";	
	anim=gRoller.GetComponent<Animator>();
    testtext.text = "swipe for speed";

}

private static System.Action<bool> rx;

/// <summary>
/// Shows a notice if either game has pending bets, then checks the four-digit bets before the
/// jackpot bets. Each check clears its own flag and bet count, so the same bets are not paid twice.
/// </summary>
void CheckPassResult()
{
	if(PlayerPrefs.GetInt("AnyBetJP")==1 || PlayerPrefs.GetInt("AnyBet4D")==1)
	{
		MessagePlayer MsgPlayer = GameObject.Find("PlayerMessage").GetComponent<MessagePlayer>();
		MsgPlayer.StartCoroutine(MsgPlayer.ShowPlayerText("checking past result. . .",4,Color.green));
	}
		
	
	
	if(PlayerPrefs.GetInt("AnyBet4D")==1)
	Verifybet4DPast();
	
	if(PlayerPrefs.GetInt("AnyBetJP")==1)
	VerifybetPast();
}

void FixedUpdate()
{
	// Polled every physics step, but CurrentTime only acts when the wall-clock second changes, so
	// Record1 falls once per second whatever the fixed timestep is.
	if (StartGameFlag==true && EnabledCountDown==true) 
		{
			CurrentTime();
		}
		
	if(wantCheckPassResult)
	{
		// Cleared before the check runs, so one request gives exactly one check.
		wantCheckPassResult=false;
		
		CheckPassResult();
	}
	
}

void CurrentTime(){
		int se;
        System.DateTime myTime = System.DateTime.Now;
		se = myTime.Second;
		// Only the Second field is compared, so any change of second, including from 59 to 0,
		// counts as one tick.
		if(mySeconds!=se){
		mySeconds=se;
		DisplayCountDown();
		}
	}
	
	void DisplayCountDown(){
	
	
	Record1--;
		
			
		Counting(Record1);
	
	}
	

	void Counting(int Record){
	
	// The divisions are integer divisions before the result is stored as a float. For Record under
	// 60, hours and minutes are 0 and seconds equals Record. For Record 90, minutes is 1 and
	// seconds is 30.
	hours = Record / 3600;
	minutes = (int)(Record/60 - hours*60.0f);
	seconds = (int)(Record - hours*3600.0f - minutes*60.0f);
	miniseconds = (int)(Record -(minutes*60.0f+seconds));
	
	sOutTmp=seconds.ToString("00");
	

		// The checkpoints at 30, 20, 10 and 0 pick digit positions 0 to 3 of the prize number in
		// turn.
		if (seconds == 30)
        {
			 PickBall("ball1",0);
        }
		else if (seconds == 20)
        {  
			PickBall("ball2",1);
		}
		else if (seconds == 10)
        {  
			PickBall("ball3",2);
		}
		
		else if (seconds == 0)
        { 
			PickBall("ball4",3);
			
			// Stops the countdown so Record1 is not decremented past the final pick. The results
			// table follows after its own delay.
			EnabledCountDown=false;
			sOutTmp="";
			StartCoroutine(ShowTableResult());
		}
	
	}//end of counting void
	
	/// <summary>
	/// The key of the winning number is itself stored under "RandomPrize". The ball to move is
	/// named from ballname plus the digit at substringslot, so for "4071" at slot 2 it is "ball37".
	/// That ball is placed at the pipe's position and rotation, and the digits are revealed later.
	/// </summary>
	void PickBall(string ballname, int substringslot)
	{
	   string prizeKey=PlayerPrefs.GetString("RandomPrize");
	   string fourdigitstr = PlayerPrefs.GetString(prizeKey);
		 string fullnumber= fourdigitstr;
	   if(fourdigitstr !=""){ 
	   fourdigitstr = ballname +fourdigitstr.Substring(substringslot, 1);
	   }
	   string strball = fourdigitstr ; 
	   GameObject ball =  GameObject.Find(strball);
	   ball.transform.position = getpipelocation.transform.position;
	   ball.transform.rotation = getpipelocation.transform.rotation;
	   
	    StartCoroutine(Show4DDrawResult(substringslot,fullnumber));
	}
	//end pickl ball fn
	
	void Update()
	{
		
		// Moves the total-won text by speed units per second along direction, independent of frame
		// rate.
		if(MoveTextFlag==true)
		{
			float moveStep = speed * Time.deltaTime;
            TextTotalWon.transform.Translate(direction * moveStep);
			
		}
		
		
		
		 if (Input.touchCount > 0)
		{
			
            // Only the first touch is read. Its start position is stored on Began and compared on
            // Ended.
            Touch touch = Input.touches[0];
            switch (touch.phase)
            {
                case TouchPhase.Began:
			        startPos = touch.position ;
			        break;
				
				
		
			case TouchPhase.Ended:
					
				// Only the vertical component counts here, so a diagonal swipe qualifies if its
				// vertical travel alone exceeds minSwipeDistY.
				float swipeDistVertical = (new Vector3(0,touch.position.y,0)- new Vector3(0, startPos.y,0)).magnitude ;
					
				if (swipeDistVertical > minSwipeDistY)
				{
					float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
						// Drum swipes only count while the "IsDrawing" flag is 1, the tab position
						// is 3 or 4 and internet access is available.
						if (swipeValue > 0 && PlayerPrefs.GetInt("IsDrawing")==1 && (PlayerPrefs.GetInt("Tabposition")==3 || PlayerPrefs.GetInt("Tabposition")==4) && !bNoInternetAccess ){ //swipe up
						// A swipe up slows the drum by one step, as long as the speed stays at
						// least speedupmin.
						if(anim.speed- speedupstep>=speedupmin)
							{
								anim.speed=anim.speed- speedupstep;
							}
					}
					else if (swipeValue < 0 && PlayerPrefs.GetInt("IsDrawing")==1 && (PlayerPrefs.GetInt("Tabposition")==3 || PlayerPrefs.GetInt("Tabposition")==4 ) && !bNoInternetAccess) 
					{//swipe down
						
						// Only a swipe down starts the draw. It hides the entry object and enables
						// the countdown, and later swipes down only raise the speed.
						blocks.SetActive(false);
						StartGameFlag=true;
						if(anim.speed<speedupmax)
						{
							anim.speed=anim.speed+ speedupstep;
						}
						testtext.text = "swipe for speed";
					}
				}
				
				float swipeValueHorizontal = (new Vector3(touch.position.x, 0, 0)- new Vector3(startPos.x, 0, 0)).magnitude ;
				if (swipeValueHorizontal > minSwipeDistX)
				{
					float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					if (swipeValue > 0) {//right swipe
					
						
				
					}
					else if (swipeValue < 0) {//left swipe
					
						
					}
				}
				
			    break;
			}
				
				
			
		}
		
		
		
		
	}//end update
	
	
	IEnumerator Show4DDrawResult(int substringslot,string fourdigit)
	{
		// Waits 5 seconds after the ball moves, then shows the number revealed up to this slot:
		// slot 2 of "4071" shows "407". The number must have at least slot+1 characters.
		yield return new WaitForSeconds(5);
		if(substringslot==0)
		{
		  	Text_4DResult.text= fourdigit.Substring(0, 1);
			SelectedAudio.Play();
		}
		else if(substringslot==1)
		{
		    Text_4DResult.text= fourdigit.Substring(0, 2);
			SelectedAudio.Play();
		}
		else if(substringslot==2)
		{
		    Text_4DResult.text= fourdigit.Substring(0, 3);
			SelectedAudio.Play();
		}
		else if(substringslot==3)
		{
		    Text_4DResult.text= fourdigit.Substring(0, 4);
			SelectedAudio.Play();
		}
	}
	
	IEnumerator ShowTableResult()  
    {
	
		// Waits 6 seconds after the last pick, which is about one second after the fourth digit
		// appears.
		yield return new WaitForSeconds(6);
		
		Canvas canvas = GameObject.Find("JackportCanvas").GetComponent<Canvas>();
		canvas.enabled=true; 
		Canvas Resultcanvas = GameObject.Find("ResultBackground").GetComponent<Canvas>();
		Resultcanvas.enabled=true; 
		
		BtnNext.SetActive(true);
		GameObject BC=GameObject.Find("BottomCanvas");
		// Buttons named Btn3 and Btn4 on the bottom canvas are disabled while the results are
		// shown.
		Button[] BtnBottom=BC.GetComponentsInChildren<Button>();
		
		for(int y=0;y<BtnBottom.Length;y++)
		{
			if(BtnBottom[y].name=="Btn3" || BtnBottom[y].name=="Btn4")
			{
					BtnBottom[y].interactable=false;
			}
		}
		
	
		
		 // The four-digit check runs first. Any jackpot win then sets the winner texts again, so
		 // the jackpot game's texts are the ones left showing.
		 Verifybet4D();
		 Verifybet();
    }
	

	
	
	void Verifybet4D()
	{
	    // These are payout multipliers per unit staked, for the N1 and the N2 stake by prize.
	    long nFirstN1=3500;
		long nSecondN1=2000;
		long nThirdN1=1000;
		
		long nFirstN2=2500;
		long nSecondN2=1000;
		long nThirdN2=500;
		
		long nSpecial=180;
		long nConsolation=60;
		
		
		// n1-n3 are paid as first, second and third prize, n4-n13 at the special rate and n14-n23
		// at the consolation rate.
		string num1=PlayerPrefs.GetString("n1");
		string num2=PlayerPrefs.GetString("n2");
		string num3=PlayerPrefs.GetString("n3");
		
		
		string num4=PlayerPrefs.GetString("n4");
		string num5=PlayerPrefs.GetString("n5");
		string num6=PlayerPrefs.GetString("n6");
		string num7=PlayerPrefs.GetString("n7");
		string num8=PlayerPrefs.GetString("n8");
		string num9=PlayerPrefs.GetString("n9");
		string num10=PlayerPrefs.GetString("n10");
		string num11=PlayerPrefs.GetString("n11");
		string num12=PlayerPrefs.GetString("n12");
		string num13=PlayerPrefs.GetString("n13");
		
		string num14=PlayerPrefs.GetString("n14");
		string num15=PlayerPrefs.GetString("n15");
		string num16=PlayerPrefs.GetString("n16");
		string num17=PlayerPrefs.GetString("n17");
		string num18=PlayerPrefs.GetString("n18");
		string num19=PlayerPrefs.GetString("n19");
		string num20=PlayerPrefs.GetString("n20");
		string num21=PlayerPrefs.GetString("n21");
		string num22=PlayerPrefs.GetString("n22");
		string num23=PlayerPrefs.GetString("n23");
		
		
		
		// Bets are stored under keys 4dbetlist1 to 4dbetlistN, where N is this count.
		int n4dTotalbl = PlayerPrefs.GetInt("4dTotalBetlist");
		
		Total4DWon=0;
		
		
		for(int i=1;i<n4dTotalbl+1;i++)
		{
		
		
				
				string tmplst="4dbetlist"+i.ToString();
				string getbl=PlayerPrefs.GetString(tmplst);
				// Bet format: four digits, the N2 stake, "|", then the N1 stake. For "123405|10"
				// the bar is at index 6, so temploc is 7, N2 is Substring(4, 2) = 5 and N1 is
				// Substring(7, 2) = 10.
				string playerbl4=getbl.Substring(0, 4);
				
				int temploc=getbl.IndexOf("|")+1;
				long nBetN2=long.Parse( getbl.Substring(4, temploc-5 ));
				long nBetN1=long.Parse( getbl.Substring(temploc, getbl.Length- temploc));
				
				string tmpblt="bl"+i+"4d";
				// The result label for bet i is named "bl{i}4d" and is searched among inactive
				// children too.
				Text[] textList = betlist4D.GetComponentsInChildren<Text>(true);
				for(int y=0;y<textList.Length;y++)
				{
					if(textList[y].name==tmpblt)
					{
						
						// Top-three prizes pay both stakes. For a first-prize match with N2 = 5
						// and N1 = 10 the win is 5*2500 + 10*3500 = 47500.
						if(playerbl4==num1)
						{
							Total4DWon=Total4DWon
									+(nBetN2*nFirstN2)
									+(nBetN1*nFirstN1);
									textList[y].text="WON";
						
						}//end if 1st
						else if(playerbl4==num2)
						{
							Total4DWon=Total4DWon
									+(nBetN2*nSecondN2)
									+(nBetN1*nSecondN1);
									textList[y].text="WON";
						
						}//end if 2nd
						else if(playerbl4==num3)
						{
							Total4DWon=Total4DWon
									+(nBetN2*nThirdN2)
									+(nBetN1*nThirdN1);
									textList[y].text="WON";
								
				
						
						}//end if 3rd
						else
						{
							// Special and consolation matches pay only the N2 stake. With N2 zero
							// the bet falls through to the next check and finally to LOSE.
							if(playerbl4==num4 || playerbl4==num5 || playerbl4==num6 || playerbl4==num7 || playerbl4==num8 || playerbl4==num9 || playerbl4==num10 || playerbl4==num11 || playerbl4==num12 || playerbl4==num13)
							{
								if(nBetN2>0)
								{
										Total4DWon=Total4DWon
										+(nBetN2*nSpecial);
											textList[y].text="WON";
											// The continue skips the LOSE line below. It also
											// stops the same bet from paying special and
											// consolation twice.
											continue;
								}//end if if(nBetN2>0)
							
							}//end if 4to3
							
							if(playerbl4==num14 || playerbl4==num15 || playerbl4==num16 || playerbl4==num17 || playerbl4==num18 || playerbl4==num19 || playerbl4==num20 || playerbl4==num21 || playerbl4==num22 || playerbl4==num23)
							{
								if(nBetN2>0)
								{
										Total4DWon=Total4DWon
										+(nBetN2*nConsolation);
											textList[y].text="WON";
											continue;
								}//end if if(nBetN2>0)
							
							}//end if 
							
							textList[y].text="LOSE";
						}
						
					}//end if names
					
				}//end for y textlist
				
		}//end foruint i
		
		// The money animation, congratulation text and credit count-up only start when something
		// was won. The bet flags below are cleared either way.
		if(Total4DWon>0)
		{
		
		MoneyFailing.SetActive(true);
		 	TextGoodLuck.SetActive(false);
			TextJackportWinner.SetActive(false);
			TextCongratulation.SetActive(true); 
			
		
		
		
		Text_4DResult.enabled=false;
		
		
		StartCoroutine(Show4DNewCredit());
		}
		
		
		
		PlayerPrefs.SetInt("AnyBet4D",0);
		PlayerPrefs.SetInt("4dTotalBetlist",0);
		
		
	}//end verifybet 4d
	
	
	
	void Verifybet()
	{
		
		
		// Each of the six winning pairs is compared with the bet built as first number, a space,
		// then the second number, so a pair matches only in that exact order and form.
		string nPrimarySame= PlayerPrefs.GetString("n1n2");
		string nPrimaryNoSame= PlayerPrefs.GetString("n1n3");
		
		string n2ndSame= PlayerPrefs.GetString("n2n1");
		string n2ndNoSame= PlayerPrefs.GetString("n2n3");
		
		string n3Same= PlayerPrefs.GetString("n3n1");
		string n3NoSame= PlayerPrefs.GetString("n3n2");
		
		aResultAll[0]=PlayerPrefs.GetString("n1");
		aResultAll[1]=PlayerPrefs.GetString("n2");
		aResultAll[2]=PlayerPrefs.GetString("n3");
		aResultAll[3]=PlayerPrefs.GetString("n4");
		aResultAll[4]=PlayerPrefs.GetString("n5");
		aResultAll[5]=PlayerPrefs.GetString("n6");
		aResultAll[6]=PlayerPrefs.GetString("n7");
		aResultAll[7]=PlayerPrefs.GetString("n8");
		aResultAll[8]=PlayerPrefs.GetString("n9");
		aResultAll[9]=PlayerPrefs.GetString("n10");
		aResultAll[10]=PlayerPrefs.GetString("n11");
		aResultAll[11]=PlayerPrefs.GetString("n12");
		aResultAll[12]=PlayerPrefs.GetString("n13");
		aResultAll[13]=PlayerPrefs.GetString("n14");
		aResultAll[14]=PlayerPrefs.GetString("n15");
		aResultAll[15]=PlayerPrefs.GetString("n16");
		aResultAll[16]=PlayerPrefs.GetString("n17");
		aResultAll[17]=PlayerPrefs.GetString("n18");
		aResultAll[18]=PlayerPrefs.GetString("n19");
		aResultAll[19]=PlayerPrefs.GetString("n20");
		aResultAll[20]=PlayerPrefs.GetString("n21");
		aResultAll[21]=PlayerPrefs.GetString("n22");
		aResultAll[22]=PlayerPrefs.GetString("n23");
		int totalbl = PlayerPrefs.GetInt("TotalBetlist");
		
		
		for(int i=1;i<totalbl+1;i++)
		{
		
		
				
				string tmplst="betlist"+i.ToString();
				string getbl=PlayerPrefs.GetString(tmplst);
				// The first eight characters of a bet hold two four-digit numbers: "12345678"
				// gives "1234", "5678" and the pair "1234 5678".
				string playerbl1=getbl.Substring(0, 4);
				string playerbl2=getbl.Substring(4, 4);
				string playerblt=playerbl1+ " "+ playerbl2;
				
				string tmpblt="bl"+i+"4";
				// The result label for bet i is named "bl{i}4".
				Text[] textList = betlist.GetComponentsInChildren<Text>(true);
				for(int y=0;y<textList.Length;y++)
				{
					if(textList[y].name==tmpblt)
					{
						
						// Tiers are tested in order and the first match wins: 1 is a stored pair,
						// 2 is both numbers among slots 3-12, 3 is either number in the top three,
						// 4 is either number among slots 3-12, and 5 is either number among slots
						// 13-22. Tiers 1 and 2 show the jackpot winner text and the others show
						// the congratulation text.
						if(playerblt==nPrimarySame || playerblt==nPrimaryNoSame || playerblt==n2ndSame || playerblt==n2ndNoSame || playerblt==n3Same || playerblt==n3NoSame )
						{
							textList[y].text="WON";
							MoneyFailing.SetActive(true);
							TextGoodLuck.SetActive(false);
							TextCongratulation.SetActive(false);
							TextJackportWinner.SetActive(true);
							Text_4DResult.enabled=false;
								
								
									
						
									// Each winning bet starts its own credit coroutine. Each one
									// reads and writes TotalMoney with no yield in between, so
									// several wins add up instead of overwriting each other.
									StartCoroutine(ShowNewCredit(1));
							
						}
						else if(
									(playerbl1==aResultAll[3] 
									|| playerbl1==aResultAll[4] 
									|| playerbl1==aResultAll[5] 
									|| playerbl1==aResultAll[6] 
									|| playerbl1==aResultAll[7] 
									|| playerbl1==aResultAll[8]
									|| playerbl1==aResultAll[9]
									|| playerbl1==aResultAll[10]
									|| playerbl1==aResultAll[11]
									|| playerbl1==aResultAll[12])
									
									&& (playerbl2==aResultAll[3] 
									|| playerbl2==aResultAll[4] 
									|| playerbl2==aResultAll[5] 
									|| playerbl2==aResultAll[6] 
									|| playerbl2==aResultAll[7] 
									|| playerbl2==aResultAll[8]
									|| playerbl2==aResultAll[9]
									|| playerbl2==aResultAll[10]
									|| playerbl2==aResultAll[11]
									|| playerbl2==aResultAll[12])
									
									)
						{
							textList[y].text="WON";
							MoneyFailing.SetActive(true);
							TextGoodLuck.SetActive(false);
							TextCongratulation.SetActive(false);
							TextJackportWinner.SetActive(true);
							Text_4DResult.enabled=false;
								
								
									
						
									StartCoroutine(ShowNewCredit(2));
							
						}
						
						else if(
									playerbl1==aResultAll[0]
									|| playerbl1==aResultAll[1]
									|| playerbl1==aResultAll[2]
									
									||playerbl2==aResultAll[0]
									|| playerbl2==aResultAll[1]
									|| playerbl2==aResultAll[2]
									
									)
						{
							textList[y].text="WON";
							MoneyFailing.SetActive(true);
							TextGoodLuck.SetActive(false);
							TextCongratulation.SetActive(true);
							TextJackportWinner.SetActive(false);
							Text_4DResult.enabled=false;
								
								
									
						
									StartCoroutine(ShowNewCredit(3));
							
						}
						
						else if(playerbl1==aResultAll[3] 
									|| playerbl1==aResultAll[4] 
									|| playerbl1==aResultAll[5]
									|| playerbl1==aResultAll[6]
									|| playerbl1==aResultAll[7]
									|| playerbl1==aResultAll[8]
									|| playerbl1==aResultAll[9]
									|| playerbl1==aResultAll[10]
									|| playerbl1==aResultAll[11]
									|| playerbl1==aResultAll[12]
									
									|| playerbl2==aResultAll[3]
									|| playerbl2==aResultAll[4]
									|| playerbl2==aResultAll[5]
									|| playerbl2==aResultAll[6]
									|| playerbl2==aResultAll[7]
									|| playerbl2==aResultAll[8]
									|| playerbl2==aResultAll[9]
									|| playerbl2==aResultAll[10]
									|| playerbl2==aResultAll[11]
									|| playerbl2==aResultAll[12]
									
									)
						{
							textList[y].text="WON";
							MoneyFailing.SetActive(true);
							TextGoodLuck.SetActive(false);
							TextCongratulation.SetActive(true);
							TextJackportWinner.SetActive(false);
							Text_4DResult.enabled=false;
								
								
									
						
									StartCoroutine(ShowNewCredit(4));
							
						}
						
						else if(playerbl1==aResultAll[13]
									|| playerbl1==aResultAll[14]
									|| playerbl1==aResultAll[15]
									|| playerbl1==aResultAll[16]
									|| playerbl1==aResultAll[17]
									|| playerbl1==aResultAll[18]
									|| playerbl1==aResultAll[19]
									|| playerbl1==aResultAll[20]
									|| playerbl1==aResultAll[21]
									|| playerbl1==aResultAll[22]
									
									|| playerbl2==aResultAll[13]
									|| playerbl2==aResultAll[14]
									|| playerbl2==aResultAll[15]
									|| playerbl2==aResultAll[16]
									|| playerbl2==aResultAll[17]
									|| playerbl2==aResultAll[18]
									|| playerbl2==aResultAll[19]
									|| playerbl2==aResultAll[20]
									|| playerbl2==aResultAll[21]
									|| playerbl2==aResultAll[22]
									
									)
						{
							textList[y].text="WON";
							MoneyFailing.SetActive(true);
							TextGoodLuck.SetActive(false);
							TextCongratulation.SetActive(true);
							TextJackportWinner.SetActive(false);
							Text_4DResult.enabled=false;
								
								
									
						
									StartCoroutine(ShowNewCredit(5));
							
						}
						else
						{
							textList[y].text="LOSE";
						}
						
					}//end if names
					
				}//end for y textlist
				
		
		}//end foruint i
		
		
		
		PlayerPrefs.SetInt("AnyBetJP",0);
		PlayerPrefs.SetInt("TotalBetlist",0);
		
		
	}//end verifybet
	
	
	/// <summary>
	/// Same payout rules as Verifybet4D, applied to the earlier draw under "p" keys. It labels no
	/// bets and only turns on the money animation.
	/// </summary>
	void Verifybet4DPast()
	{
	    long nFirstN1=3500;
		long nSecondN1=2000;
		long nThirdN1=1000;
		
		long nFirstN2=2500;
		long nSecondN2=1000;
		long nThirdN2=500;
		
		long nSpecial=180;
		long nConsolation=60;
		
		
		string num1=PlayerPrefs.GetString("p1");
		string num2=PlayerPrefs.GetString("p2");
		string num3=PlayerPrefs.GetString("p3");
		
		
		string num4=PlayerPrefs.GetString("p4");
		string num5=PlayerPrefs.GetString("p5");
		string num6=PlayerPrefs.GetString("p6");
		string num7=PlayerPrefs.GetString("p7");
		string num8=PlayerPrefs.GetString("p8");
		string num9=PlayerPrefs.GetString("p9");
		string num10=PlayerPrefs.GetString("p10");
		string num11=PlayerPrefs.GetString("p11");
		string num12=PlayerPrefs.GetString("p12");
		string num13=PlayerPrefs.GetString("p13");
		
		string num14=PlayerPrefs.GetString("p14");
		string num15=PlayerPrefs.GetString("p15");
		string num16=PlayerPrefs.GetString("p16");
		string num17=PlayerPrefs.GetString("p17");
		string num18=PlayerPrefs.GetString("p18");
		string num19=PlayerPrefs.GetString("p19");
		string num20=PlayerPrefs.GetString("p20");
		string num21=PlayerPrefs.GetString("p21");
		string num22=PlayerPrefs.GetString("p22");
		string num23=PlayerPrefs.GetString("p23");
		
		
		
		int n4dTotalbl = PlayerPrefs.GetInt("4dTotalBetlist");
		
		Total4DWon=0;
		
		
		for(int i=1;i<n4dTotalbl+1;i++)
		{
		
		
				
				string tmplst="4dbetlist"+i.ToString();
				string getbl=PlayerPrefs.GetString(tmplst);
				string playerbl4=getbl.Substring(0, 4);
				
				int temploc=getbl.IndexOf("|")+1;
				long nBetN2=long.Parse( getbl.Substring(4, temploc-5 ));
				long nBetN1=long.Parse( getbl.Substring(temploc, getbl.Length- temploc));
				
				
						
						if(playerbl4==num1)
						{
							Total4DWon=Total4DWon
									+(nBetN2*nFirstN2)
									+(nBetN1*nFirstN1);
								
						
						}//end if 1st
						else if(playerbl4==num2)
						{
							Total4DWon=Total4DWon
									+(nBetN2*nSecondN2)
									+(nBetN1*nSecondN1);
									
						
						}//end if 2nd
						else if(playerbl4==num3)
						{
							Total4DWon=Total4DWon
									+(nBetN2*nThirdN2)
									+(nBetN1*nThirdN1);
									
								
				
						
						}//end if 3rd
						else
						{
							if(playerbl4==num4 || playerbl4==num5 || playerbl4==num6 || playerbl4==num7 || playerbl4==num8 || playerbl4==num9 || playerbl4==num10 || playerbl4==num11 || playerbl4==num12 || playerbl4==num13)
							{
								if(nBetN2>0)
								{
										Total4DWon=Total4DWon
										+(nBetN2*nSpecial);
										// Skips the consolation check for a bet already paid at
										// the special rate.
										continue;
								}//end if if(nBetN2>0)
							
							}//end if 4to3
							
							if(playerbl4==num14 || playerbl4==num15 || playerbl4==num16 || playerbl4==num17 || playerbl4==num18 || playerbl4==num19 || playerbl4==num20 || playerbl4==num21 || playerbl4==num22 || playerbl4==num23)
							{
								if(nBetN2>0)
								{
										Total4DWon=Total4DWon
										+(nBetN2*nConsolation);
											
								}//end if if(nBetN2>0)
							
							}//end if 
						}
						
		}//end foruint i
		
		if(Total4DWon>0)
		{
		
			MoneyFailing.SetActive(true);
	
			StartCoroutine(Show4DNewCredit());
		}
		
		 
		
		
		PlayerPrefs.SetInt("AnyBet4D",0);
		PlayerPrefs.SetInt("4dTotalBetlist",0);
		
		
	}//end verifybet 4dpast
	
	
	/// <summary>
	/// Same tier order as Verifybet, applied to the earlier draw under "p" keys, without labelling
	/// bets or changing the winner texts.
	/// </summary>
	void VerifybetPast()
	{
		
		
		string nPrimarySame= PlayerPrefs.GetString("p1p2");
		string nPrimaryNoSame= PlayerPrefs.GetString("p1p3");
		
		string n2ndSame= PlayerPrefs.GetString("p2p1");
		string n2ndNoSame= PlayerPrefs.GetString("p2p3");
		
		string n3Same= PlayerPrefs.GetString("p3p1");
		string n3NoSame= PlayerPrefs.GetString("p3p2");
		
		aResultAll[0]=PlayerPrefs.GetString("p1");
		aResultAll[1]=PlayerPrefs.GetString("p2");
		aResultAll[2]=PlayerPrefs.GetString("p3");
		aResultAll[3]=PlayerPrefs.GetString("p4");
		aResultAll[4]=PlayerPrefs.GetString("p5");
		aResultAll[5]=PlayerPrefs.GetString("p6");
		aResultAll[6]=PlayerPrefs.GetString("p7");
		aResultAll[7]=PlayerPrefs.GetString("p8");
		aResultAll[8]=PlayerPrefs.GetString("p9");
		aResultAll[9]=PlayerPrefs.GetString("p10");
		aResultAll[10]=PlayerPrefs.GetString("p11");
		aResultAll[11]=PlayerPrefs.GetString("p12");
		aResultAll[12]=PlayerPrefs.GetString("p13");
		aResultAll[13]=PlayerPrefs.GetString("p14");
		aResultAll[14]=PlayerPrefs.GetString("p15");
		aResultAll[15]=PlayerPrefs.GetString("p16");
		aResultAll[16]=PlayerPrefs.GetString("p17");
		aResultAll[17]=PlayerPrefs.GetString("p18");
		aResultAll[18]=PlayerPrefs.GetString("p19");
		aResultAll[19]=PlayerPrefs.GetString("p20");
		aResultAll[20]=PlayerPrefs.GetString("p21");
		aResultAll[21]=PlayerPrefs.GetString("p22");
		aResultAll[22]=PlayerPrefs.GetString("p23");
		int totalbl = PlayerPrefs.GetInt("TotalBetlist");
		
		
		for(int i=1;i<totalbl+1;i++)
		{
		
		
				
				string tmplst="betlist"+i.ToString();
				string getbl=PlayerPrefs.GetString(tmplst);
				string playerbl1=getbl.Substring(0, 4);
				string playerbl2=getbl.Substring(4, 4);
				string playerblt=playerbl1+ " "+ playerbl2;
				
				
			
						
						if(playerblt==nPrimarySame || playerblt==nPrimaryNoSame || playerblt==n2ndSame || playerblt==n2ndNoSame || playerblt==n3Same || playerblt==n3NoSame )
						{
							
							MoneyFailing.SetActive(true);
								
									
						
							StartCoroutine(ShowNewCredit(1));
							
						}
						else if(
									(playerbl1==aResultAll[3] 
									|| playerbl1==aResultAll[4] 
									|| playerbl1==aResultAll[5] 
									|| playerbl1==aResultAll[6] 
									|| playerbl1==aResultAll[7] 
									|| playerbl1==aResultAll[8]
									|| playerbl1==aResultAll[9]
									|| playerbl1==aResultAll[10]
									|| playerbl1==aResultAll[11]
									|| playerbl1==aResultAll[12])
									
									&& (playerbl2==aResultAll[3] 
									|| playerbl2==aResultAll[4] 
									|| playerbl2==aResultAll[5] 
									|| playerbl2==aResultAll[6] 
									|| playerbl2==aResultAll[7] 
									|| playerbl2==aResultAll[8]
									|| playerbl2==aResultAll[9]
									|| playerbl2==aResultAll[10]
									|| playerbl2==aResultAll[11]
									|| playerbl2==aResultAll[12])
									
									)
						{
							
							MoneyFailing.SetActive(true);
								
								
									
						
							StartCoroutine(ShowNewCredit(2));
							
						}
						
						else if(
									playerbl1==aResultAll[0]
									|| playerbl1==aResultAll[1]
									|| playerbl1==aResultAll[2]
									
									||playerbl2==aResultAll[0]
									|| playerbl2==aResultAll[1]
									|| playerbl2==aResultAll[2]
									
									)
						{
						
							MoneyFailing.SetActive(true);
								
									
						
							StartCoroutine(ShowNewCredit(3));
							
						}
						
						else if(playerbl1==aResultAll[3] 
									|| playerbl1==aResultAll[4] 
									|| playerbl1==aResultAll[5]
									|| playerbl1==aResultAll[6]
									|| playerbl1==aResultAll[7]
									|| playerbl1==aResultAll[8]
									|| playerbl1==aResultAll[9]
									|| playerbl1==aResultAll[10]
									|| playerbl1==aResultAll[11]
									|| playerbl1==aResultAll[12]
									
									|| playerbl2==aResultAll[3]
									|| playerbl2==aResultAll[4]
									|| playerbl2==aResultAll[5]
									|| playerbl2==aResultAll[6]
									|| playerbl2==aResultAll[7]
									|| playerbl2==aResultAll[8]
									|| playerbl2==aResultAll[9]
									|| playerbl2==aResultAll[10]
									|| playerbl2==aResultAll[11]
									|| playerbl2==aResultAll[12]
									
									)
						{
						
							MoneyFailing.SetActive(true);
								
									
						
							StartCoroutine(ShowNewCredit(4));
							
						}
						
						else if(playerbl1==aResultAll[13]
									|| playerbl1==aResultAll[14]
									|| playerbl1==aResultAll[15]
									|| playerbl1==aResultAll[16]
									|| playerbl1==aResultAll[17]
									|| playerbl1==aResultAll[18]
									|| playerbl1==aResultAll[19]
									|| playerbl1==aResultAll[20]
									|| playerbl1==aResultAll[21]
									|| playerbl1==aResultAll[22]
									
									|| playerbl2==aResultAll[13]
									|| playerbl2==aResultAll[14]
									|| playerbl2==aResultAll[15]
									|| playerbl2==aResultAll[16]
									|| playerbl2==aResultAll[17]
									|| playerbl2==aResultAll[18]
									|| playerbl2==aResultAll[19]
									|| playerbl2==aResultAll[20]
									|| playerbl2==aResultAll[21]
									|| playerbl2==aResultAll[22]
									
									)
						{
						
							MoneyFailing.SetActive(true);
								
									
						
							StartCoroutine(ShowNewCredit(5));
							
						}
						
		}//end foruint i
		
		
		
		PlayerPrefs.SetInt("AnyBetJP",0);
		PlayerPrefs.SetInt("TotalBetlist",0);
		
		
	}//end verifybetpast
	
	/// <summary>
	/// Hides the falling-money animation 60 seconds after it is started.
	/// </summary>
	IEnumerator StopMoneyFallANim() 
	{
	yield return new WaitForSeconds(60);
	MoneyFailing.SetActive(false);
	}
	
	IEnumerator Show4DNewCredit() 
	{
	yield return new WaitForSeconds(2);
	
	
	

			GameObject canvas = GameObject.Find("TopCanvas");
			// Finds the index of the TotalMoney text in the top canvas. If none is found,
			// CreditTextIndex keeps its previous value.
			textList = canvas.GetComponentsInChildren<Text>();
			for(int i=0;i<textList.Length;i++)
			{
				if(textList[i].name=="TotalMoney")
				{
					CreditTextIndex=i;
					break;
				}
			}


		string   sCurMoney=PlayerPrefs.GetString("TotalMoney");
		  // The stored balance must be an integer string, since long.Parse throws otherwise.
		  nCurMoney=long.Parse(sCurMoney);
		  nTmpMoney=nCurMoney;

		TotalWon=Total4DWon;
		// The count-up step grows with the win: under 1000 the step is 1, under 10000 it is 10,
		// and under 100000 it is 100. At 100000 or more the previous nCountStep stays, so a win of
		// 47500 counts in steps of 100.
		if (TotalWon<1000)
		{
			nCountStep=1;
		}
		else if (TotalWon<10000)
		{
			nCountStep=10;
		}
		else if (TotalWon<100000)
		{
			nCountStep=100;
		}
			ShowCoinCounting=true;
			
		
			
			
			MsgAnimControl MsgAnim = GameObject.Find("Text_TotalWon").GetComponent<MsgAnimControl>();
		MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("+"+TotalWon.ToString() ,4,Color.yellow));
			
	
	
	
		// The new balance is saved before the score report, so the leaderboard gets the same total
		// that is stored.
		PlayerPrefs.SetString("TotalMoney",(nCurMoney+TotalWon).ToString());
		PostScoreToLeaderboard(nCurMoney+Total4DWon);
		
	}
	
	
	
	
	IEnumerator ShowNewCredit(int WonType) 
	{
	yield return new WaitForSeconds(2);
	
	
	

			GameObject canvas = GameObject.Find("TopCanvas");
			textList = canvas.GetComponentsInChildren<Text>();
			for(int i=0;i<textList.Length;i++)
			{
				if(textList[i].name=="TotalMoney")
				{
					CreditTextIndex=i;
					break;
				}
			}


		string   sCurMoney=PlayerPrefs.GetString("TotalMoney");
		  nCurMoney=long.Parse(sCurMoney);
		  nTmpMoney=nCurMoney;
		
		// Prize per tier: 1 is the stored jackpot plus its stored extra ("50000" and "2500" give
		// 52500), 2 is 100000, 3 is 168, 4 is 68 and 5 is 28. Each tier has a count-up step that
		// fits its size.
		if (WonType==1)
		{
			string sJackport=PlayerPrefs.GetString("Jackport");
			string sExtra=PlayerPrefs.GetString("JackportExtra");
				
			TotalWon=long.Parse(sJackport) + long.Parse(sExtra);
			nCountStep=1000;
		}
		else if (WonType==2)
		{
			TotalWon=100000;
			nCountStep=100;
		}
		else if (WonType==3)
		{
			TotalWon=168;
			nCountStep=1;
		}
		else if (WonType==4)
		{
			TotalWon=68;
			nCountStep=1;
		}
		else if (WonType==5)
		{
			TotalWon=28;
			nCountStep=1;
		}
		
			ShowCoinCounting=true;
			
		
			
			
			MsgAnimControl MsgAnim = GameObject.Find("Text_TotalWon").GetComponent<MsgAnimControl>();
		MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("+"+TotalWon.ToString() ,4,Color.yellow));
			
	
	
	
		PlayerPrefs.SetString("TotalMoney",(nCurMoney+TotalWon).ToString());
		PostScoreToLeaderboard((nCurMoney+TotalWon));
		
	}
	
	void PostScoreToLeaderboard(long TotalMoney)
	{
		// Reports the whole balance as the score, and the callback ignores whether the report
		// succeeded.
		Social.ReportScore(TotalMoney, "YOUR_LEADERBOARD_ID", success => {
        	return;
    	});
	}



	
	
}
