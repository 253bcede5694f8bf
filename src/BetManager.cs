/*
 * Takes keypad digits for a bet, charges the bet against the coin balance kept in PlayerPrefs on
 * confirmation, and records it in one of 30 numbered slots per mode. The Add handlers append to
 * one of two input strings, chosen on each call by the stored BetMode, and redraw the three Text
 * fields. del trims the input back one whole field at a time. bet checks the stake and balance,
 * saves the entry, deducts coins, rebuilds the visible list through DBtoList and resets the input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
public class BetManager : MonoBehaviour {
	/// <summary>
	/// Input for any mode other than 0: characters 0-3 fill FourD1, 4-7 fill FourD2, and everything
	/// from index 8 on is the stake shown in AmoutBet.
	/// </summary>
	string JPFourD;
	/// <summary>
	/// Input for mode 0: four digits for FourD1, more digits for FourD2, then a "|" inserted by
	/// bet(), then the stake digits for AmoutBet; "123410|5" shows 1234, 10 and 5.
	/// </summary>
	string FourD;
	public UnityEngine.UI.Text FourD1, FourD2, AmoutBet, TotalMoneyDisplay;
	long Amountbet;
	/// <summary>
	/// Local copies of the PlayerPrefs counts TotalBetlist and 4dTotalBetlist, reloaded at the
	/// start of each bet() call.
	/// </summary>
	int CurTotalBetList;
	int CurTotal4dBetList;
	public Text MessageForUser;

	public GameObject betlist;
	/// <summary>
	/// Read once in Start and used only by DBtoList, while the other methods read PlayerPrefs
	/// BetMode on every call.
	/// </summary>
	int BetMode;

	MsgAnimControl MsgAnim;
	AudioSource CreditAudio;
	public GameObject ObjectCreditAudio;
	AudioSource DeclineAudio;
	public GameObject ObjectDeclineAudio;
	int nCountForVideo;

	/// <summary>
	/// Number of accepted bets, counted across both modes, after which bet() sets InterstitialReady
	/// and restarts the count.
	/// </summary>
	int maxBetForVideo = 30;

	/// <summary>
	/// Finds the message animator by the scene object name Text_TotalWon and starts both inputs
	/// empty; any stored BetMode other than 0 is kept as 1.
	/// </summary>
	void Start() {
		MsgAnim = GameObject.Find("Text_TotalWon").GetComponent<MsgAnimControl>();
		CreditAudio = ObjectCreditAudio.GetComponent<AudioSource>();
		DeclineAudio = ObjectDeclineAudio.GetComponent<AudioSource>();
		JPFourD = string.Empty;
		FourD = string.Empty;
		if(PlayerPrefs.GetInt("BetMode")==0) {
			BetMode = 0;
		}
		else {
			BetMode = 1;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each AddN handler appends its digit to the current mode's input and redraws. No length limit
	/// is applied, so extra digits keep extending the last open field.
	/// </summary>
	public void Add1() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			// Adding an int to a string appends its decimal digits, so "12" becomes "121".
			FourD += 1;
			displaybet4D();
		}
		else {
			JPFourD += 1;
			displaybet();
		}
	}

	public void Add2() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 2;
			displaybet4D();
		}
		else {
			JPFourD += 2;
			displaybet();
		}
	}

	public void Add3() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 3;
			displaybet4D();
		}
		else {
			JPFourD += 3;
			displaybet();
		}
	}

	public void Add4() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 4;
			displaybet4D();
		}
		else {
			JPFourD += 4;
			displaybet();
		}
	}

	public void Add5() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 5;
			displaybet4D();
		}
		else {
			JPFourD += 5;
			displaybet();
		}
	}

	public void Add6() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 6;
			displaybet4D();
		}
		else {
			JPFourD += 6;
			displaybet();
		}
	}

	public void Add7() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 7;
			displaybet4D();
		}
		else {
			JPFourD += 7;
			displaybet();
		}
	}

	public void Add8() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 8;
			displaybet4D();
		}
		else {
			JPFourD += 8;
			displaybet();
		}
	}

	public void Add9() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 9;
			displaybet4D();
		}
		else {
			JPFourD += 9;
			displaybet();
		}
	}

	public void Add0() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			FourD += 0;
			displaybet4D();
		}
		else {
			// In the mode other than 0, a 0 is refused as the ninth character, so the stake after
			// the two four-digit fields never starts with 0.
			if(JPFourD.Length != 8) {
				JPFourD += 0;
				displaybet();
			}
		}
	}

	/// <summary>
	/// Removes a whole field rather than one character: the stake first, then the second field,
	/// then the first. Each cleared display is reset to "????".
	/// </summary>
	public void del() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			if(FourD.Length<4) {
				FourD = string.Empty;
				FourD1.text = "????";
			}
			else if (FourD.Length==4) {
				FourD = string.Empty;
				FourD1.text = "????";
				FourD2.text = "????";
			}
			else if (FourD.Length>4 && FourD.IndexOf("|")==-1) {
				// With no separator yet, everything past the first four digits belongs to the
				// second field, so dropping it leaves only the four digits.
				FourD = FourD.Substring(0,4);
				FourD1.text = FourD.Substring(0,4);
				FourD2.text = "????";
				AmoutBet.text = "????";
			}
			else if(FourD.Length>4 && FourD.IndexOf("|")!=-1 && FourD.IndexOf(".")==-1) {
				// A trailing "|" means the stake is still empty, so the separator is removed along
				// with the second field.
				if("|" == FourD.Substring(FourD.Length-1)) {
					FourD = FourD.Substring(0,4);
					FourD1.text = FourD.Substring(0,4);
					FourD2.text = "????";
					AmoutBet.text = "????";
				}
				else if(FourD.Length>(FourD.IndexOf("|")+1)) {
					// Keeps the text up to and including "|" and drops only the stake; "123410|5"
					// becomes "123410|" and FourD2 shows "10".
					FourD = FourD.Substring(0,FourD.IndexOf("|")+1);
					FourD1.text = FourD.Substring(0,4);
					FourD2.text = FourD.Substring(4,(FourD.IndexOf("|")+1)-5);
					AmoutBet.text = "????";
				}
			}
		}else {
			// Lengths 1-4 clear everything, 5-8 cut back to the first field, and anything over 8
			// cuts the stake off, leaving the two four-digit fields.
			if(JPFourD.Length<=4) {
				JPFourD = string.Empty;
				FourD1.text = "????";
			}
			else if(JPFourD.Length>4 && JPFourD.Length<=8) {
				JPFourD = JPFourD.Substring(0,4);
				FourD1.text = JPFourD.Substring(0,4);
				FourD2.text = "????";
			}
			else if (JPFourD.Length>8) {
				JPFourD = JPFourD.Substring(0,8);
				FourD1.text = JPFourD.Substring(0,4);
				FourD2.text = JPFourD.Substring(4,4);
				AmoutBet.text = "????";
			}
		}
	}

	/// <summary>
	/// Redraws the three fields from FourD using the position of "|". The separator itself is never
	/// shown, and FourD2 is the text from index 4 up to it.
	/// </summary>
	void displaybet4D() {
		if(FourD.Length<4) {
			FourD1.text = FourD.Substring(0,FourD.Length);
		}else if(FourD.Length==4) {
			FourD1.text = FourD.Substring(0,4);
		}else if(FourD.Length>4 && FourD.IndexOf("|")==-1) {
			FourD1.text = FourD.Substring(0,4);
			FourD2.text = FourD.Substring(4,FourD.Length-4);
		}
		else if(FourD.Length>4 && FourD.IndexOf("|")!=-1 && FourD.IndexOf(".")==-1) {
			// Right after bet() adds the separator the string ends in "|", so the stake field is
			// blanked until a digit follows.
			if("|" == FourD.Substring(FourD.Length-1) && FourD.Length != 5) {
				FourD1.text = FourD.Substring(0,4);
				FourD2.text = FourD.Substring(4,(FourD.Length-1-4));
				AmoutBet.text = string.Empty;
			}
			else if(FourD.Length>(FourD.IndexOf("|")+1)) {
				FourD1.text = FourD.Substring(0,4);
				FourD2.text = FourD.Substring(4,(FourD.IndexOf("|")+1)-5);
				// The stake is everything after "|": for "123410|25", IndexOf gives 6 and the text
				// from index 7 is "25".
				AmoutBet.text = FourD.Substring((FourD.IndexOf("|")+1),FourD.Length-(FourD.IndexOf("|")+1));
			}
		}
	}

	/// <summary>
	/// Splits JPFourD at the fixed positions 4 and 8. There is no separator here, so the stake
	/// always begins at index 8.
	/// </summary>
	void displaybet() {
		if(JPFourD.Length < 4) {
			FourD1.text = JPFourD.Substring(0,JPFourD.Length);
		}else if(JPFourD.Length == 4) {
			FourD1.text = JPFourD.Substring(0,4);
		}else if(JPFourD.Length > 4 && JPFourD.Length <8) {
			FourD1.text = JPFourD.Substring(0,4);
			FourD2.text = JPFourD.Substring(4,JPFourD.Length-4);
		}else if(JPFourD.Length == 8) {
			FourD1.text = JPFourD.Substring(0,4);
			FourD2.text = JPFourD.Substring(4,4);
		}else if(JPFourD.Length > 8) {
			FourD1.text = JPFourD.Substring(0,4);
			FourD2.text = JPFourD.Substring(4,4);
			AmoutBet.text = JPFourD.Substring(8,JPFourD.Length-8);
		}
	}

	/// <summary>
	/// In mode 0, confirming takes two presses: the first press after more than four digits only
	/// inserts "|" to open the stake, and the next press charges the bet once a stake digit
	/// follows. In the other mode, a single press charges once more than eight characters are
	/// present.
	/// </summary>
	public void bet() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			CurTotal4dBetList = PlayerPrefs.GetInt("4dTotalBetlist");
			// This separator step runs before the cap check, so it still works when 30 bets are
			// already stored.
			if(FourD.IndexOf("|")==-1 && FourD.IndexOf(".")==-1 && FourD.Length > 4) {
				FourD += "|";
				displaybet4D();
			}else if (CurTotal4dBetList > 29) {
				MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Reached Max Bet!",4,Color.red));
			}else if (FourD.IndexOf("|")!=-1 && "|" != FourD.Substring(FourD.Length-1)) {
				if(CurTotal4dBetList < 30) {
					string sTotalMoney = PlayerPrefs.GetString("TotalMoney");
					// TotalMoney is stored as a string and parsed to a long for the comparison and
					// the deduction.
					long accmoney = Convert.ToInt64(sTotalMoney);
					string sBetN2 = FourD.Substring(4,(FourD.IndexOf("|")+1)-5);
					string sBetN1 = FourD.Substring(FourD.IndexOf("|")+1,FourD.Length-(FourD.IndexOf("|")+1));
					// The charge is the second field plus the stake: "123410|5" costs 10 + 5 = 15
					// coins.
					long nBetAmount = Convert.ToInt64(sBetN2) + Convert.ToInt64(sBetN1);
					if(nBetAmount <= accmoney) {
						if("|" != FourD.Substring(FourD.Length-1)) {
							// When the key is missing, this is the first bet: count 1, slot 1.
							if(!PlayerPrefs.HasKey("4dTotalBetlist")) {
								PlayerPrefs.SetInt("4dTotalBetlist",1);
								CurTotal4dBetList = 1;
								// Entries are saved in the same layout as FourD, so DBtoList can
								// split them again at "|".
								PlayerPrefs.SetString("4dbetlist1",FourD1.text + FourD2.text + "|" + AmoutBet.text);
							}
							else {
								if(CurTotal4dBetList < 30) {
									CurTotal4dBetList++;
									PlayerPrefs.SetInt("4dTotalBetlist",CurTotal4dBetList);
									string fourdbetlist = FourD1.text + FourD2.text + "|" + AmoutBet.text;
									string getvalueslot = "4dbetlist" + CurTotal4dBetList;
									PlayerPrefs.SetString(getvalueslot,fourdbetlist);
								}

							}

							// Shows slots 1 up to the new count and refills each one from its
							// saved entry; the list children are looked up by the names betlist1d
							// to betlist30d.
							for(int n=1;n<(CurTotal4dBetList+1);n++) {
								var getitemslot = "betlist"+ n.ToString() +"d";
								GameObject itemslot = betlist.transform.Find(getitemslot).gameObject;
								itemslot.SetActive(true);
								DBtoList(n);
							}
								
							// Hides the slots above the count, working down from 30, so the
							// visible rows match the stored count.
							for(int i=30;i>CurTotal4dBetList;i--) {
								var getitemslot = "betlist"+ i.ToString()+"d";
								GameObject itemslot = betlist.transform.Find(getitemslot).gameObject;
								itemslot.SetActive(false);
							}

							PlayerPrefs.SetString("TotalMoney",(accmoney-nBetAmount).ToString());
							TotalMoneyDisplay.text = (accmoney-nBetAmount).ToString();
							MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("-"+nBetAmount.ToString(),4,Color.red));

							CoinCouting.DisableMoneyFalling = true;

							CreditAudio.Play();

							FourD = string.Empty;
							FourD1.text = "????";
							FourD2.text = "????";
							AmoutBet.text = "????";

							// Marks that a mode-0 bet exists; the other branch sets AnyBetJP the
							// same way.
							PlayerPrefs.SetInt("AnyBet4D",1);
							nCountForVideo = PlayerPrefs.GetInt("CountForVideo");
							nCountForVideo ++;
							PlayerPrefs.SetInt("CountForVideo",nCountForVideo);
							// With maxBetForVideo at 30, the thirtieth accepted bet in either mode
							// sets InterstitialReady and resets CountForVideo to 0.
							if(nCountForVideo == maxBetForVideo) {
								PlayerPrefs.SetInt("InterstitialReady",1);
								PlayerPrefs.SetInt("CountForVideo",0);
							}
						}
					}else if(nBetAmount > accmoney){
						MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!",4,Color.red));
						DeclineAudio.Play();
					}
				}
			}
		}
		else {
			CurTotalBetList = PlayerPrefs.GetInt("TotalBetlist");
			// In this mode the cap of 30 entries is checked before the input is looked at.
			if (CurTotalBetList > 29) {
				MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Reached Max Bet!",4,Color.red));
			}else if (JPFourD.Length > 8) {
				if(CurTotalBetList < 30) {
					string sStake = JPFourD.Substring(8,JPFourD.Length-8);
					string getcmoney = PlayerPrefs.GetString("TotalMoney");
					long accmoney = Convert.ToInt64(getcmoney);
					long startbet = Convert.ToInt64(sStake);
					if (startbet <= accmoney) {
						// A stake of exactly "1" is refused with its own message. This check is
						// reached only when the balance covers the stake; a larger stake gets "Not
						// Enough Coin!" instead.
						if (sStake == "1") {
							MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Minumum Bet is 2!",2,Color.red));
							DeclineAudio.Play();
						}
						if(JPFourD.Length > 8 && sStake != "1") {
							if(!PlayerPrefs.HasKey("TotalBetlist")) {
								PlayerPrefs.SetInt("TotalBetlist",1);
								CurTotalBetList = 1;
								// Entries in this mode are the plain join of the three fields:
								// eight digits, then the stake, with no separator.
								PlayerPrefs.SetString("betlist1",FourD1.text + FourD2.text + AmoutBet.text);
							}
							else {
								if(CurTotalBetList < 30) {
									CurTotalBetList++;
									PlayerPrefs.SetInt("TotalBetlist",CurTotalBetList);
									string jpbetlist = FourD1.text + FourD2.text + AmoutBet.text;
									string getvalueslot = "betlist" + CurTotalBetList;
									PlayerPrefs.SetString(getvalueslot,jpbetlist);
								}

							}

							for(int n=1;n<(CurTotalBetList+1);n++) {
								var getitemslot = "betlist"+ n.ToString();
								GameObject itemslot = betlist.transform.Find(getitemslot).gameObject;
								itemslot.SetActive(true);
								DBtoList(n);
							}
									
							for(int i=30;i>CurTotalBetList;i--) {
								var getitemslot = "betlist"+ i.ToString();
								GameObject itemslot = betlist.transform.Find(getitemslot).gameObject;
								itemslot.SetActive(false);
							}

							PlayerPrefs.SetString("TotalMoney",(accmoney-startbet).ToString());
							TotalMoneyDisplay.text = (accmoney-startbet).ToString();
							MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("-"+startbet.ToString(),4,Color.red));
							CoinCouting.DisableMoneyFalling = true;

							CreditAudio.Play();

							JPFourD = string.Empty;
							FourD1.text = "????";
							FourD2.text = "????";
							AmoutBet.text = "????";

							PlayerPrefs.SetInt("AnyBetJP",1);
							nCountForVideo = PlayerPrefs.GetInt("CountForVideo");
							nCountForVideo ++;
							PlayerPrefs.SetInt("CountForVideo",nCountForVideo);
							if(nCountForVideo == maxBetForVideo) {
								PlayerPrefs.SetInt("InterstitialReady",1);
								PlayerPrefs.SetInt("CountForVideo",0);
							}
						}
					}else if (startbet > accmoney) {
						MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!",4,Color.red));
						DeclineAudio.Play();
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies one saved entry into the Text children named bl{slot}1, bl{slot}2 and bl{slot}3 (with
	/// a d suffix in mode 0). It splits the entry the same way as the matching display method and
	/// then scrolls the list.
	/// </summary>
	void DBtoList(int betitemslot) {
		string getvaluesslot;
		string gettextslot;
		string gettextslotsec; 
		string gettextslotthird; 
		string strfourd;
		string strtextslot;

		if(BetMode == 0) {
			getvaluesslot = "4dbetlist" + betitemslot.ToString();
			gettextslot = "bl" + betitemslot.ToString() + "1d";
			gettextslotsec = "bl" + betitemslot.ToString() + "2d"; 
			gettextslotthird = "bl" + betitemslot.ToString() + "3d";
			strfourd = PlayerPrefs.GetString(getvaluesslot);
			// This overload returns only active children, which is why bet() activates a slot
			// before calling DBtoList for it.
			Text[] childtext = betlist.GetComponentsInChildren<Text>();
			for (int i=0; i < childtext.Length; ++i) {
				if(childtext[i].name == gettextslot) {
					childtext[i].text = strfourd.Substring(0,4);					
				}
				if (childtext[i].name == gettextslotsec) {
					childtext[i].text = strfourd.Substring(4,(strfourd.IndexOf("|")+1)-5);					
				}
				if (childtext[i].name == gettextslotthird) {
					childtext[i].text = strfourd.Substring(strfourd.IndexOf("|")+1,strfourd.Length-(strfourd.IndexOf("|")+1));					
				}
			}
		}
		else {
			getvaluesslot = "betlist" + betitemslot.ToString();
			gettextslot = "bl" + betitemslot.ToString() + "1"; 
			gettextslotsec = "bl" + betitemslot.ToString() + "2"; 
			gettextslotthird = "bl" + betitemslot.ToString() + "3"; 
			strfourd = PlayerPrefs.GetString(getvaluesslot);
			Text[] childtext = betlist.GetComponentsInChildren<Text>();
			for (int i=0; i < childtext.Length; ++i) {
				if(childtext[i].name == gettextslot) {
					childtext[i].text = strfourd.Substring(0,4);					
				}
				if (childtext[i].name == gettextslotsec) {
					childtext[i].text = strfourd.Substring(4,4);					
				}
				if (childtext[i].name == gettextslotthird) {
					childtext[i].text = strfourd.Substring(8,strfourd.Length-8);					
				}
			}
		}

		RectTransform[] content = betlist.GetComponentsInChildren<RectTransform>();
		for (int i =0; i < content.Length; ++i) {
			// From the fourth slot on, the object named Content is moved up 31 units per extra
			// slot; slot 5 gives y = (5 - 3) * 31 = 62. bet() calls this for each slot in order,
			// so the last slot sets the final position.
			if(content[i].name == "Content" && betitemslot >3) {
				int shifttopos = (betitemslot - 3) * 31;
				content[i].localPosition = new Vector2(0,shifttopos);
			}
		}
	}

	/// <summary>
	/// Fades MessageForUser in over one second while setting its text, waits one second, then
	/// starts a one-second fade out.
	/// </summary>
	IEnumerator PopMessage(string msg) {
		MessageForUser.CrossFadeAlpha(1f,1f,true);
		MessageForUser.text = msg;
		yield return new WaitForSeconds(1f);
		MessageForUser.CrossFadeAlpha(0f,1f,false);
	}
}
