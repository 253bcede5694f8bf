/*
 * Runs the opening-screen setup for six games and six tour games, keeping all state in
 * PlayerPrefs. Start first shows a message if a stage-unlock flag is set. It then seeds and resets
 * stored settings and matches HUDCanvas buttons, lock images and labels to them. Next it totals
 * the prize for every stored winner key that equals the stored fbid; a match schedules a coroutine
 * that saves the new credit and lets FixedUpdate count the label up one per step. Last, Start
 * posts credit and winner data to a server and copies the JSON reply into PlayerPrefs and the
 * standings label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Needs an AudioSource on the same object, since Start fetches it with GetComponent and
/// ShowNewCredit and FixedUpdate play and stop it.
/// </summary>
public class RestfulManager : MonoBehaviour
{
    /// <summary>
    /// Scene object switched on only after a reply parses; it keeps its scene state when the
    /// request fails.
    /// </summary>
    public GameObject countDown;

    /// <summary>
    /// Sum of the prizes for every matched win, added by CheckReward; FixedUpdate counts toward
    /// BeforeCredit plus this.
    /// </summary>
    private int TotalReward = 0;
    /// <summary>
    /// Set by ShowNewCredit and cleared by FixedUpdate once the shown count reaches its target; it
    /// gates the per-step counting.
    /// </summary>
    private bool ShowCoinCounting = false;
    private float fTime = 0.0f;
    /// <summary>
    /// BeforeCredit is the credit read in CheckReward, nTmpCredit the value FixedUpdate shows as it
    /// counts up from there, and CreditTextIndex the position of the Credit label in textValue.
    /// </summary>
    private int BeforeCredit = 0, nTmpCredit, CreditTextIndex;
    private GameObject canvas;
    /// <summary>
    /// Filled by ShowNewCredit before counting starts, so FixedUpdate can index it without
    /// searching the scene each step.
    /// </summary>
    private Text[] textValue;
    private AudioSource GetCreditSound;
    /// <summary>
    /// Label written by PopMessage; it must be set before any PopMessage reaches its text
    /// assignment.
    /// </summary>
    public Text MessageUser;
    private int CurLevel;
    private int nPower;

    /// <summary>
    /// Endpoint that Start posts its form to; the reply is parsed as JSON into MyObject.
    /// </summary>
    private string highscore_url = "https://scores.example/myapplocation/unity/getendtime_leading.php";

    /// <summary>
    /// Sent unchanged as playerName and score in Start's form; no shown code changes either value.
    /// </summary>
    private string playName = "Player 1";
    private int score = -1;

    /// <summary>
    /// Starts as "NONE" and gets one digit appended per matched win, so it still equals "NONE" only
    /// when nothing matched; Start sends the final string as deletewinnergame.
    /// </summary>
    string sDeleteWinnerGame = "NONE";

    /// <summary>
    /// Seeds PlayerPrefs and pushes stored state into HUDCanvas. Start calls it after
    /// CheckUnlockedStage and before CheckReward, which reads the Credit seeded here. Keys guarded
    /// by HasKey survive restarts; the rest are overwritten on every call.
    /// </summary>
    void DataBaseCnnfig()
    {
        if (!PlayerPrefs.HasKey("Sound")) PlayerPrefs.SetInt("Sound", 1);             // Sound Control

        // These session values and the prize and entry tables below are written unconditionally,
        // so any value stored elsewhere under these keys is reset each time this runs.
        PlayerPrefs.SetInt("isTourGame", 0);                                         //Game Configurations
        PlayerPrefs.SetInt("CurGame", 1);
        PlayerPrefs.SetString("CurGameStatus", "FAIL");
        PlayerPrefs.SetInt("CurLevel", 1);
        PlayerPrefs.SetString("Timer", "ON");
        PlayerPrefs.SetFloat("CurRecord", 777.0f);
        // Record1 is the marker for all five records: if it exists, the other four are neither
        // checked nor reseeded.
        if (!PlayerPrefs.HasKey("Record1"))
        {
            PlayerPrefs.SetFloat("Record1", 0.0f);
            PlayerPrefs.SetFloat("Record2", 0.0f);
            PlayerPrefs.SetFloat("Record3", 0.0f);
            PlayerPrefs.SetFloat("Record4", 0.0f);
            PlayerPrefs.SetFloat("Record5", 0.0f);
        }

        if (!PlayerPrefs.HasKey("NewStageUnlocked"))
        {
            PlayerPrefs.SetInt("NewStageUnlocked", 0);
        }
        PlayerPrefs.SetInt("PrizeGame1", 50);
        PlayerPrefs.SetInt("PrizeGame2", 60);
        PlayerPrefs.SetInt("PrizeGame3", 70);
        PlayerPrefs.SetInt("PrizeGame4", 80);
        PlayerPrefs.SetInt("PrizeGame5", 90);
        PlayerPrefs.SetInt("PrizeGame6", 100);

        PlayerPrefs.SetInt("PrizeMainGame1", 25);
        PlayerPrefs.SetInt("PrizeMainGame2", 30);
        PlayerPrefs.SetInt("PrizeMainGame3", 10);
        PlayerPrefs.SetInt("PrizeMainGame4", 40);
        PlayerPrefs.SetInt("PrizeMainGame5", 45);
        PlayerPrefs.SetInt("PrizeMainGame6", 50);

        PlayerPrefs.SetInt("EntryGame1", 25);
        PlayerPrefs.SetInt("EntryGame2", 30);
        PlayerPrefs.SetInt("EntryGame3", 35);
        PlayerPrefs.SetInt("EntryGame4", 40);
        PlayerPrefs.SetInt("EntryGame5", 45);
        PlayerPrefs.SetInt("EntryGame6", 50);

        if (!PlayerPrefs.HasKey("winnergame")) PlayerPrefs.SetString("winnergame", "NONE");
        if (!PlayerPrefs.HasKey("winnerlstupdate")) PlayerPrefs.SetString("winnerlstupdate", "NONE");
        if (!PlayerPrefs.HasKey("lastwinnergame")) PlayerPrefs.SetString("lastwinnergame", "NONE");
        if (!PlayerPrefs.HasKey("lastwinnerlstupdate")) PlayerPrefs.SetString("lastwinnerlstupdate", "NONE");
        // Unlock1 likewise marks all twelve unlock keys; on first run only game 1 and tour game 1
        // start unlocked.
        if (!PlayerPrefs.HasKey("Unlock1"))
        {
            PlayerPrefs.SetInt("Unlock1", 1);
            PlayerPrefs.SetInt("Unlock2", 0);
            PlayerPrefs.SetInt("Unlock3", 0);
            PlayerPrefs.SetInt("Unlock4", 0);
            PlayerPrefs.SetInt("Unlock5", 0);
            PlayerPrefs.SetInt("Unlock6", 0);
            PlayerPrefs.SetInt("UnlockTour1", 1);
            PlayerPrefs.SetInt("UnlockTour2", 0);
            PlayerPrefs.SetInt("UnlockTour3", 0);
            PlayerPrefs.SetInt("UnlockTour4", 0);
            PlayerPrefs.SetInt("UnlockTour5", 0);
            PlayerPrefs.SetInt("UnlockTour6", 0);
        }
        // GameObject.Find only returns active objects, so HUDCanvas must be active when Start runs
        // or the next line throws.
        GameObject canvas = GameObject.Find("HUDCanvas");
        // Called without arguments, GetComponentsInChildren skips components on inactive objects,
        // so hidden buttons keep their current state.
        Button[] bt = canvas.GetComponentsInChildren<Button>();
        for (int i = 0; i < bt.Length; i++)
        {
            // Each pair maps a stored 1 to an enabled button and a 0 to a disabled one; any other
            // value matches neither branch and leaves the button as it was.
            if (bt[i].name == "BtnGame1" && PlayerPrefs.GetInt("Unlock1") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnGame1" && PlayerPrefs.GetInt("Unlock1") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnGame2" && PlayerPrefs.GetInt("Unlock2") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnGame2" && PlayerPrefs.GetInt("Unlock2") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnGame3" && PlayerPrefs.GetInt("Unlock3") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnGame3" && PlayerPrefs.GetInt("Unlock3") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnGame4" && PlayerPrefs.GetInt("Unlock4") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnGame4" && PlayerPrefs.GetInt("Unlock4") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnGame5" && PlayerPrefs.GetInt("Unlock5") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnGame5" && PlayerPrefs.GetInt("Unlock5") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnGame6" && PlayerPrefs.GetInt("Unlock6") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnGame6" && PlayerPrefs.GetInt("Unlock6") == 0) bt[i].enabled = false;

            if (bt[i].name == "BtnTourGame1" && PlayerPrefs.GetInt("UnlockTour1") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnTourGame1" && PlayerPrefs.GetInt("UnlockTour1") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnTourGame2" && PlayerPrefs.GetInt("UnlockTour2") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnTourGame2" && PlayerPrefs.GetInt("UnlockTour2") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnTourGame3" && PlayerPrefs.GetInt("UnlockTour3") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnTourGame3" && PlayerPrefs.GetInt("UnlockTour3") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnTourGame4" && PlayerPrefs.GetInt("UnlockTour4") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnTourGame4" && PlayerPrefs.GetInt("UnlockTour4") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnTourGame5" && PlayerPrefs.GetInt("UnlockTour5") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnTourGame5" && PlayerPrefs.GetInt("UnlockTour5") == 0) bt[i].enabled = false;
            if (bt[i].name == "BtnTourGame6" && PlayerPrefs.GetInt("UnlockTour6") == 1) bt[i].enabled = true;
            else if (bt[i].name == "BtnTourGame6" && PlayerPrefs.GetInt("UnlockTour6") == 0) bt[i].enabled = false;
        }
        Image[] imgs = canvas.GetComponentsInChildren<Image>();
        for (int i = 0; i < imgs.Length; i++)
        {
            // Lock images use the opposite mapping: an unlocked game hides its image, a locked one
            // shows it.
            if (imgs[i].name == "LockImageGame1" && PlayerPrefs.GetInt("Unlock1") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageGame1" && PlayerPrefs.GetInt("Unlock1") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageGame2" && PlayerPrefs.GetInt("Unlock2") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageGame2" && PlayerPrefs.GetInt("Unlock2") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageGame3" && PlayerPrefs.GetInt("Unlock3") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageGame3" && PlayerPrefs.GetInt("Unlock3") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageGame4" && PlayerPrefs.GetInt("Unlock4") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageGame4" && PlayerPrefs.GetInt("Unlock4") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageGame5" && PlayerPrefs.GetInt("Unlock5") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageGame5" && PlayerPrefs.GetInt("Unlock5") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageGame6" && PlayerPrefs.GetInt("Unlock6") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageGame6" && PlayerPrefs.GetInt("Unlock6") == 0) imgs[i].enabled = true;

            if (imgs[i].name == "LockImageTourGame1" && PlayerPrefs.GetInt("UnlockTour1") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageTourGame1" && PlayerPrefs.GetInt("UnlockTour1") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageTourGame2" && PlayerPrefs.GetInt("UnlockTour2") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageTourGame2" && PlayerPrefs.GetInt("UnlockTour2") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageTourGame3" && PlayerPrefs.GetInt("UnlockTour3") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageTourGame3" && PlayerPrefs.GetInt("UnlockTour3") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageTourGame4" && PlayerPrefs.GetInt("UnlockTour4") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageTourGame4" && PlayerPrefs.GetInt("UnlockTour4") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageTourGame5" && PlayerPrefs.GetInt("UnlockTour5") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageTourGame5" && PlayerPrefs.GetInt("UnlockTour5") == 0) imgs[i].enabled = true;
            if (imgs[i].name == "LockImageTourGame6" && PlayerPrefs.GetInt("UnlockTour6") == 1) imgs[i].enabled = false;
            else if (imgs[i].name == "LockImageTourGame6" && PlayerPrefs.GetInt("UnlockTour6") == 0) imgs[i].enabled = true;
        }
        // Looks up the same HUDCanvas again, this time for its Text labels.
        GameObject canvas2 = GameObject.Find("HUDCanvas");
        Text[] textvalue = canvas2.GetComponentsInChildren<Text>();
        for (int i = 0; i < textvalue.Length; i++)
        {
            // Credit is seeded to 50 only when a label named Credit is found; without that label
            // the key stays missing and later GetInt calls return 0.
            if (textvalue[i].name == "Credit" && !PlayerPrefs.HasKey("Credit"))
            {
                PlayerPrefs.SetInt("Credit", 50);
                textvalue[i].text = "50";
            }
            else if (textvalue[i].name == "Credit" && PlayerPrefs.HasKey("Credit"))
            {
                int nCredit = PlayerPrefs.GetInt("Credit");
                textvalue[i].text = nCredit.ToString();
            }
            // These HasKey checks always pass, because every entry and prize key was written
            // earlier in this method.
            if (textvalue[i].name == "EntryValueGame1" && PlayerPrefs.HasKey("EntryGame1")) textvalue[i].text = PlayerPrefs.GetInt("EntryGame1").ToString();
            if (textvalue[i].name == "EntryValueGame2" && PlayerPrefs.HasKey("EntryGame2")) textvalue[i].text = PlayerPrefs.GetInt("EntryGame2").ToString();
            if (textvalue[i].name == "EntryValueGame3" && PlayerPrefs.HasKey("EntryGame3")) textvalue[i].text = PlayerPrefs.GetInt("EntryGame3").ToString();
            if (textvalue[i].name == "EntryValueGame4" && PlayerPrefs.HasKey("EntryGame4")) textvalue[i].text = PlayerPrefs.GetInt("EntryGame4").ToString();
            if (textvalue[i].name == "EntryValueGame5" && PlayerPrefs.HasKey("EntryGame5")) textvalue[i].text = PlayerPrefs.GetInt("EntryGame5").ToString();
            if (textvalue[i].name == "EntryValueGame6" && PlayerPrefs.HasKey("EntryGame6")) textvalue[i].text = PlayerPrefs.GetInt("EntryGame6").ToString();
            if (textvalue[i].name == "PrizeGame1" && PlayerPrefs.HasKey("PrizeGame1")) textvalue[i].text = PlayerPrefs.GetInt("PrizeGame1").ToString();
            if (textvalue[i].name == "PrizeGame2" && PlayerPrefs.HasKey("PrizeGame2")) textvalue[i].text = PlayerPrefs.GetInt("PrizeGame2").ToString();
            if (textvalue[i].name == "PrizeGame3" && PlayerPrefs.HasKey("PrizeGame3")) textvalue[i].text = PlayerPrefs.GetInt("PrizeGame3").ToString();
            if (textvalue[i].name == "PrizeGame4" && PlayerPrefs.HasKey("PrizeGame4")) textvalue[i].text = PlayerPrefs.GetInt("PrizeGame4").ToString();
            if (textvalue[i].name == "PrizeGame5" && PlayerPrefs.HasKey("PrizeGame5")) textvalue[i].text = PlayerPrefs.GetInt("PrizeGame5").ToString();
            if (textvalue[i].name == "PrizeGame6" && PlayerPrefs.HasKey("PrizeGame6")) textvalue[i].text = PlayerPrefs.GetInt("PrizeGame6").ToString();

        }
        // CurLevel was set to 1 above, so this branch runs on every call and resets Timer and
        // GunPower.
        if (PlayerPrefs.HasKey("CurLevel"))
        {
            CurLevel = PlayerPrefs.GetInt("CurLevel");
            if (CurLevel == 1)
            {
                PlayerPrefs.SetString("Timer", "ON");                         //main Screen automatically change
                PlayerPrefs.SetInt("GunPower", 1);                            //MapSelection : Power reset:::
            }
        }


    }
    /// <summary>
    /// Moves the Credit label up by exactly one per physics step while counting is on. For example,
    /// counting from 50 to a target of 200 takes 150 steps, about 3 seconds at a 0.02 s fixed step.
    /// </summary>
    void FixedUpdate()
    {
        if (ShowCoinCounting == true)
        {
            fTime += Time.deltaTime;
            nTmpCredit += 1;
            textValue[CreditTextIndex].text = nTmpCredit.ToString();
            // Stops only on an exact match; since counting starts at BeforeCredit and rises by
            // one, it reaches the target whenever TotalReward is positive.
            if (nTmpCredit == BeforeCredit + TotalReward)
            {
                ShowCoinCounting = false;
                GetCreditSound.Stop();
            }
        }
    }
    /// <summary>
    /// Waits 5 seconds, then caches the Credit label's index, commits the new total to PlayerPrefs
    /// and switches on the per-step counting.
    /// </summary>
    IEnumerator ShowNewCredit()
    {
        yield return new WaitForSeconds(5);
        GameObject canvas = GameObject.Find("HUDCanvas");
        textValue = canvas.GetComponentsInChildren<Text>();
        // If no label is named Credit, CreditTextIndex keeps its previous value, 0 unless set
        // before, and FixedUpdate writes to whichever label sits at that index.
        for (int i = 0; i < textValue.Length; i++)
        {
            if (textValue[i].name == "Credit")
            {
                CreditTextIndex = i;
                break;
            }
        }
        // The credit is stored at its final value at once; FixedUpdate only animates the label
        // toward it.
        PlayerPrefs.SetInt("Credit", BeforeCredit + TotalReward);
        // Overwrites each winner key with "NONE", replacing the values that CheckReward compared
        // with fbid.
        PlayerPrefs.SetString("win1", "NONE");
        PlayerPrefs.SetString("win2", "NONE");
        PlayerPrefs.SetString("win3", "NONE");
        PlayerPrefs.SetString("win4", "NONE");
        PlayerPrefs.SetString("win5", "NONE");
        PlayerPrefs.SetString("win6", "NONE");

        GetCreditSound.Play();
        ShowCoinCounting = true;
    }
    /// <summary>
    /// Builds the key from the game digit: "3" reads PrizeGame3, which DataBaseCnnfig sets to 70. A
    /// digit with no stored key reads as 0.
    /// </summary>
    private int GetRewardCoinAmountForGame(string WhichGame)
    {
        string sKeyStr = "PrizeGame" + WhichGame;
        return PlayerPrefs.GetInt(sKeyStr);
    }
    /// <summary>
    /// Adds the prize for each of the six games whose stored winner equals the stored fbid and
    /// records which games matched. Example: if win2 and win5 match, TotalReward becomes 60 + 90 =
    /// 150 and sDeleteWinnerGame becomes "NONE25"; with a stored credit of 50, the counting target
    /// is 200.
    /// </summary>
    void CheckReward()
    {
        BeforeCredit = PlayerPrefs.GetInt("Credit");
        nTmpCredit = BeforeCredit;
        sDeleteWinnerGame = "NONE";
        // A game counts only when both keys exist and their values are equal.
        if (PlayerPrefs.GetString("win1") == PlayerPrefs.GetString("fbid") && PlayerPrefs.HasKey("win1") && PlayerPrefs.HasKey("fbid"))
        {
            TotalReward += GetRewardCoinAmountForGame("1");
            sDeleteWinnerGame = sDeleteWinnerGame + "1";
        }
        if (PlayerPrefs.GetString("win2") == PlayerPrefs.GetString("fbid") && PlayerPrefs.HasKey("win2") && PlayerPrefs.HasKey("fbid"))
        {
            TotalReward += GetRewardCoinAmountForGame("2");
            sDeleteWinnerGame = sDeleteWinnerGame + "2";
        }
        if (PlayerPrefs.GetString("win3") == PlayerPrefs.GetString("fbid") && PlayerPrefs.HasKey("win3") && PlayerPrefs.HasKey("fbid"))
        {
            TotalReward += GetRewardCoinAmountForGame("3");
            sDeleteWinnerGame = sDeleteWinnerGame + "3";
        }
        if (PlayerPrefs.GetString("win4") == PlayerPrefs.GetString("fbid") && PlayerPrefs.HasKey("win4") && PlayerPrefs.HasKey("fbid"))
        {
            TotalReward += GetRewardCoinAmountForGame("4");
            sDeleteWinnerGame = sDeleteWinnerGame + "4";
        }
        if (PlayerPrefs.GetString("win5") == PlayerPrefs.GetString("fbid") && PlayerPrefs.HasKey("win5") && PlayerPrefs.HasKey("fbid"))
        {
            TotalReward += GetRewardCoinAmountForGame("5");
            sDeleteWinnerGame = sDeleteWinnerGame + "5";
        }
        if (PlayerPrefs.GetString("win6") == PlayerPrefs.GetString("fbid") && PlayerPrefs.HasKey("win6") && PlayerPrefs.HasKey("fbid"))
        {
            TotalReward += GetRewardCoinAmountForGame("6");
            sDeleteWinnerGame = sDeleteWinnerGame + "6";
        }
        // Any match changes the string from "NONE", which starts the credit update and the
        // champion message together.
        if (sDeleteWinnerGame != "NONE")
        {
            StartCoroutine(ShowNewCredit());
            string msg = "You are champion in last torunament. You won " + TotalReward.ToString() + " Credit!";
            StartCoroutine(PopMessage(msg));
        }
    }
    /// <summary>
    /// Unity runs this as a coroutine. The call order matters: CheckUnlockedStage reads its flag
    /// before DataBaseCnnfig seeds it, and CheckReward reads the Credit that DataBaseCnnfig may
    /// have just seeded.
    /// </summary>
    IEnumerator Start()
    {
        GetCreditSound = GetComponent<AudioSource>();
        CheckUnlockedStage();
        DataBaseCnnfig();
        CheckReward();
        // The form is built in the same frame as CheckReward, before ShowNewCredit's 5-second wait
        // ends, so usercredit carries the balance without the new reward.
        int UserCredit = PlayerPrefs.GetInt("Credit");
        string fbid = PlayerPrefs.GetString("fbid");
        WWWForm form = new WWWForm();
        form.AddField("game", "MyGameName");
        form.AddField("playerName", playName);
        form.AddField("score", score);
        // Names the games just rewarded, such as "NONE25", or is plain "NONE" when nothing
        // matched.
        form.AddField("deletewinnergame", sDeleteWinnerGame);
        form.AddField("usercredit", UserCredit.ToString());
        form.AddField("fbid", fbid);
        WWW download = new WWW(highscore_url, form);
        // Suspends Start until the request finishes; all local setup has already run by this
        // point.
        yield return download;


        // A failed request only writes a log line; values stored from earlier replies stay, and
        // countDown is not activated.
        if (!string.IsNullOrEmpty(download.error))
        {
            print("Error downloading: " + download.error);
        }


        else
        {
            // JsonUtility fills each MyObject field whose name matches a key in the reply.
            MyObject myObject = JsonUtility.FromJson<MyObject>(download.text);
            Debug.Log("RestfulManagerrrrrrrrrrr=" + myObject.servertime + ", " + myObject.game1endtime + ", " + myObject.game2endtime + ", " + myObject.game3endtime + ", " + myObject.lstupdate + ", " + myObject.fbname1 + ", " + myObject.fbname2 + ", " + myObject.fbname3 + ", " + myObject.game1leadscore + ", " + myObject.game2leadscore + ", " + myObject.game3leadscore + myObject.game4endtime + ", " + myObject.game5endtime + ", " + myObject.game6endtime + ", " + myObject.fbname4 + ", " + myObject.fbname5 + ", " + myObject.fbname6 + ", " + myObject.game4leadscore + ", " + myObject.game5leadscore + ", " + myObject.game6leadscore + ", " + myObject.globalstandings);
            {
                // Copies each reply field except lstupdate into a PlayerPrefs key of the same
                // name.
                PlayerPrefs.SetString("servertime", myObject.servertime);
                PlayerPrefs.SetString("game1endtime", myObject.game1endtime);
                PlayerPrefs.SetString("game2endtime", myObject.game2endtime);
                PlayerPrefs.SetString("game3endtime", myObject.game3endtime);
                PlayerPrefs.SetString("game4endtime", myObject.game4endtime);
                PlayerPrefs.SetString("game5endtime", myObject.game5endtime);
                PlayerPrefs.SetString("game6endtime", myObject.game6endtime);
                PlayerPrefs.SetString("fbname1", myObject.fbname1);
                PlayerPrefs.SetString("fbname2", myObject.fbname2);
                PlayerPrefs.SetString("fbname3", myObject.fbname3);
                PlayerPrefs.SetString("fbname4", myObject.fbname4);
                PlayerPrefs.SetString("fbname5", myObject.fbname5);
                PlayerPrefs.SetString("fbname6", myObject.fbname6);

                PlayerPrefs.SetString("game1leadscore", myObject.game1leadscore);
                PlayerPrefs.SetString("game2leadscore", myObject.game2leadscore);
                PlayerPrefs.SetString("game3leadscore", myObject.game3leadscore);
                PlayerPrefs.SetString("game4leadscore", myObject.game4leadscore);
                PlayerPrefs.SetString("game5leadscore", myObject.game5leadscore);
                PlayerPrefs.SetString("game6leadscore", myObject.game6leadscore);
                PlayerPrefs.SetString("globalstandings", myObject.globalstandings);


                GameObject canvas = GameObject.Find("HUDCanvas");
                Text[] text = canvas.GetComponentsInChildren<Text>();
                // Stops at the first label named GlobalStandingsText; without one, the standings
                // are stored but not shown.
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i].name == "GlobalStandingsText")
                    {
                        text[i].text = myObject.globalstandings;
                        break;
                    }
                }

                // Reached only after a successful request and parse.
                countDown.SetActive(true);

            }
        }
    }

    /// <summary>
    /// Shows the unlock message once: the flag is cleared right after the message is scheduled, so
    /// a later Start shows nothing unless the flag is set to 1 again.
    /// </summary>
    public void CheckUnlockedStage()
    {
        if (PlayerPrefs.GetInt("NewStageUnlocked") == 1)
        {
            string msg = "New Stage unlocked.Enjoy!";
            Debug.Log(msg);
            StartCoroutine(PopMessage(msg));
            PlayerPrefs.SetInt("NewStageUnlocked", 0);
        }
    }


    /// <summary>
    /// Shows msg after 2 seconds, then after 3 more seconds fades the label to transparent over 1
    /// second. Both the waits and the fade follow Time.timeScale, since ignoreTimeScale is false.
    /// </summary>
    IEnumerator PopMessage(string msg)
    {
        yield return new WaitForSeconds(2);
        MessageUser.text = msg;
        yield return new WaitForSeconds(3);
        MessageUser.CrossFadeAlpha(0f, 1f, false);
    }

    /// <summary>
    /// Shape of the server's JSON reply. JsonUtility needs the Serializable attribute and public
    /// fields to fill it, and every field, scores included, is read as a string.
    /// </summary>
    [System.Serializable]
    private class MyObject
    {
        public string servertime;
        public string game1endtime;
        public string game2endtime;
        public string game3endtime;
        public string game4endtime;
        public string game5endtime;
        public string game6endtime;
        public string lstupdate;
        public string fbname1;
        public string fbname2;
        public string fbname3;
        public string fbname4;
        public string fbname5;
        public string fbname6;
        public string game1leadscore;
        public string game2leadscore;
        public string game3leadscore;
        public string game4leadscore;
        public string game5leadscore;
        public string game6leadscore;
        public string globalstandings;
    }
}
