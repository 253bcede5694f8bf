/*
 * Posts the player's results to a remote score script once, when the object starts, then stores
 * the ranking the script returns in PlayerPrefs. Start gathers the current game number, fbname,
 * fbid and six per-game scores from PlayerPrefs, formats each score with readablescore, and sends
 * them as form fields along with a WIN or FAIL status. It then waits for the response. On success
 * it parses the JSON into MyObject and copies each field into a preference of the same name; on
 * error it only prints the error.
 */
using UnityEngine;
using System.Collections;
using System;

public class UploadResultManager : MonoBehaviour {
	string fbname;
	string fbid;
	string game1score;
	string game2score;
	string game3score;
	string game4score;
	string game5score;
	string game6score;
	/// <summary>
	/// Stays empty unless CurGame holds 1 to 6, so an unknown game is sent with an empty game
	/// field.
	/// </summary>
	string game = "";
	int nCurGame;

	string highscore_url = "https://scores.example/myapplocation/unity/uploadresult_gettop10.php";

    // Use this for initialization
    IEnumerator Start () {
		// Returning IEnumerator lets Unity run Start as a coroutine, so it can wait for the
		// request below.
		if (PlayerPrefs.HasKey ("CurGame")) {
			nCurGame = PlayerPrefs.GetInt ("CurGame");
			switch (nCurGame) {
				case 1:
					game = "1";
					break;
				case 2:
					game = "2";
					break;
				case 3:
					game = "3";
					break;
				case 4:
					game = "4";
					break;
				case 5:
					game = "5";
					break;
				case 6:
					game = "6";
					break;
				default:
					print ("Incorrect intelligence CurGame.");
					break;
			}
		}
		// Missing keys read as an empty string or 0, so every field is still posted, and a score
		// of 0 is sent as 000000.
		fbname = PlayerPrefs.GetString ("fbname");
		fbid = PlayerPrefs.GetString ("fbid");
		game1score = readablescore(PlayerPrefs.GetFloat ("game1score"));
		game2score = readablescore(PlayerPrefs.GetFloat ("game2score"));
		game3score = readablescore(PlayerPrefs.GetFloat ("game3score"));
		game4score = readablescore(PlayerPrefs.GetFloat ("game4score"));
		game5score = readablescore(PlayerPrefs.GetFloat ("game5score"));
		game6score = readablescore(PlayerPrefs.GetFloat ("game6score"));

        WWWForm form = new WWWForm();

			form.AddField("fbid", fbid);
			form.AddField("fbname", fbname);
			form.AddField("game", game);
			form.AddField("game1score", game1score);
			form.AddField("game2score", game2score);
			form.AddField("game3score", game3score);
			form.AddField("game4score", game4score);
			form.AddField("game5score", game5score);
			form.AddField("game6score", game6score);

			// WIN is sent only when CurGameStatus is WIN and isTourGame is 1; any other
			// combination, including a won game that is not a tour game, is sent as FAIL.
			if( ("WIN" == PlayerPrefs.GetString("CurGameStatus")) && (PlayerPrefs.GetInt("isTourGame") == 1) ) {
				form.AddField("gamestatus", "WIN");
			}
			else{
				form.AddField("gamestatus", "FAIL");
			}

		// Passing a form makes WWW send a POST request; the yield below suspends Start until the
		// response or an error arrives.
		WWW download = new WWW(highscore_url, form);

		// Wait until the download is done
		yield return download;
		// On error nothing is written, so the stored standings keep their earlier values.
		if (!string.IsNullOrEmpty(download.error))
		{
			print( "Error downloading: " + download.error );
		}
		else{
			Debug.Log(download.text);

			MyObject myObject = JsonUtility.FromJson<MyObject>(download.text);
			Debug.Log("UploadResultManagerrrrrrrrrrrrrr=" 
				+ myObject.standing1 + ", " 
				+ myObject.standingscore1 + ", " 
				+ myObject.standing2 + ", " 
				+ myObject.standingscore2 + ", " 
				+ myObject.standing3 + ", " 
				+ myObject.standingscore3 + ", " 
				+ myObject.standing4 + ", " 
				+ myObject.standingscore4 + ", " 
				+ myObject.standing5 + ", " 
				+ myObject.standingscore5 + ", " 
				+ myObject.standing6 + ", " 
				+ myObject.standingscore6 + ", " 
				+ myObject.standing7 + ", " 
				+ myObject.standingscore7 + ", " 
				+ myObject.standing8 + ", " 
				+ myObject.standingscore8 + ", " 
				+ myObject.standing9 + ", " 
				+ myObject.standingscore9 + ", " 
				+ myObject.standing0 + ", " 
				+ myObject.standingscore0 + ", " 
				+ myObject.rank + ", " 
				+ myObject.win1 + ", " 
				+ myObject.win2 + ", " 
				+ myObject.win3 + ", " 
				+ myObject.win4 + ", " 
				+ myObject.win5 + ", " 
				+ myObject.win6 + ", " 
				+ myObject.windate1 + ", " 
				+ myObject.windate2 
				);
			
			// Each field of the response is saved under a key with the same name.
			PlayerPrefs.SetString("standing0", myObject.standing0 );
			PlayerPrefs.SetString("standing1", myObject.standing1 );
			PlayerPrefs.SetString("standing2", myObject.standing2 );
			PlayerPrefs.SetString("standing3", myObject.standing3 );
			PlayerPrefs.SetString("standing4", myObject.standing4 );
			PlayerPrefs.SetString("standing5", myObject.standing5 );
			PlayerPrefs.SetString("standing6", myObject.standing6 );
			PlayerPrefs.SetString("standing7", myObject.standing7 );
			PlayerPrefs.SetString("standing8", myObject.standing8 );
			PlayerPrefs.SetString("standing9", myObject.standing9 );
			PlayerPrefs.SetString("rank", myObject.rank );
			PlayerPrefs.SetString("win1", myObject.win1 );
			PlayerPrefs.SetString("win2", myObject.win2 );
			PlayerPrefs.SetString("win3", myObject.win3 );
			PlayerPrefs.SetString("win4", myObject.win4 );
			PlayerPrefs.SetString("win5", myObject.win5 );
			PlayerPrefs.SetString("win6", myObject.win6 );
			PlayerPrefs.SetString("windate1", myObject.windate1 );
			PlayerPrefs.SetString("windate2", myObject.windate2 );
			PlayerPrefs.SetString("standingscore0", myObject.standingscore0 );
			PlayerPrefs.SetString("standingscore1", myObject.standingscore1 );
			PlayerPrefs.SetString("standingscore2", myObject.standingscore2 );
			PlayerPrefs.SetString("standingscore3", myObject.standingscore3 );
			PlayerPrefs.SetString("standingscore4", myObject.standingscore4 );
			PlayerPrefs.SetString("standingscore5", myObject.standingscore5 );
			PlayerPrefs.SetString("standingscore6", myObject.standingscore6 );
			PlayerPrefs.SetString("standingscore7", myObject.standingscore7 );
			PlayerPrefs.SetString("standingscore8", myObject.standingscore8 );
			PlayerPrefs.SetString("standingscore9", myObject.standingscore9 );
		}
	}

	/// <summary>
	/// Truncates the float to a whole count, then splits it into whole 6000s (HH), whole 100s of
	/// the rest (SS) and the final remainder, padding each to two digits. For example, 12345 gives
	/// HH 2 (12000), SS 3 (300) and 45, so the result is "020345". An HH of 100 or more makes the
	/// string longer than six characters.
	/// </summary>
	string readablescore(float ingamerescore){
		int HH;
		int SS;
		int paddingzoro;
		string total_time;
		int sscount = (int)ingamerescore;
		HH = sscount / (60*100);
		SS = sscount - HH*60*100;
		SS /= 100;
		paddingzoro = sscount - (HH*60*100+SS*100);
		total_time = HH.ToString ("00")+SS.ToString ("00")+paddingzoro.ToString ("00");
		return total_time;
	}

	/// <summary>
	/// Serializable so JsonUtility can fill it by matching JSON keys to these public field names,
	/// which means the response must use exactly these keys.
	/// </summary>
	[Serializable]
	private class MyObject
	{
		public string standing0;
		public string standing1;
		public string standing2;
		public string standing3;
		public string standing4;
		public string standing5;
		public string standing6;
		public string standing7;
		public string standing8;
		public string standing9;
		public string rank;
		public string win1;
		public string win2;
		public string win3;
		public string win4;
		public string win5;
		public string win6;
		public string windate1;
		public string windate2;
		public string standingscore0;
		public string standingscore1;
		public string standingscore2;
		public string standingscore3;
		public string standingscore4;
		public string standingscore5;
		public string standingscore6;
		public string standingscore7;
		public string standingscore8;
		public string standingscore9;
	}
}
