/*
 * Fetches the current draw data from a web endpoint when the component starts, then spreads it
 * over the scene and PlayerPrefs. Start runs as a coroutine. It posts the player's stored credit
 * and fbid and waits for the reply. On error it shows LostInternetCanvas and raises
 * SpinningManager.bNoInternetAccess. On success it parses the JSON into MyObject and hands the end
 * time to the static game1endtime field, the CountDown object's CountDownManager and PlayerPrefs.
 * Every Text under JackportCanvas whose name matches a field, or a fixed pair of fields, then gets
 * that value on screen and in PlayerPrefs under the label's own name.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;
using System.Collections; //required for IEnumerator
 

/// <summary>
/// Start looks up LostInternetCanvas, CountDown and JackportCanvas by name with GameObject.Find,
/// which returns only active objects, so each must exist and be active when the branch that uses it
/// runs.
/// </summary>
public class ResultDownload : MonoBehaviour {
    /// <summary>
    /// Endpoint that receives the POST form; the reply is parsed as a JSON object whose keys must
    /// match MyObject's field names.
    /// </summary>
    private string highscore_url = "https://lottery-api.example/myapplocation/lottery/getendtime_result.php";

    /// <summary>
    /// Labels collected under JackportCanvas on the last successful download; refilled on every run
    /// and not read anywhere else in this class.
    /// </summary>
    private Text[] textValue;

    /// <summary>
    /// Static, so it can be read without a reference to this component; it is null until the first
    /// successful download and keeps its previous value when a request fails.
    /// </summary>
    public static string game1endtime;
    // Highscores object. This will contain the parsed fields from the webpage
    [System.Serializable]
    private class MyObject {
        /// <summary>
        /// JsonUtility.FromJson fills fields by exact key name and ignores keys it has no field
        /// for, so renaming a field here stops it from receiving data without any error.
        /// </summary>
        public string game1endtime;
        /// <summary>
        /// Values for the labels named n1 to n23; n1, n2 and n3 also feed the six two-value labels
        /// such as n1n2.
        /// </summary>
        public string n1, n2, n3, n4, n5, n6, n7, n8, n9, n10;
        public string n11, n12, n13, n14, n15, n16, n17, n18, n19, n20;
        public string n21, n22, n23;
        /// <summary>
        /// Same scheme as the n fields, for the labels named p1 to p23 and the pairs built from p1,
        /// p2 and p3.
        /// </summary>
        public string p1, p2, p3, p4, p5, p6, p7, p8, p9, p10;
        public string p11, p12, p13, p14, p15, p16, p17, p18, p19, p20;
        public string p21, p22, p23;
        /// <summary>
        /// Stored under the PlayerPrefs key ServerHour, not under its own name, and never shown on
        /// a label.
        /// </summary>
        public string lstupdate;
    }

    private void Update() {

    }
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the yield below spreads the request over
    /// frames without blocking; the rest of the method resumes only once the response or an error
    /// has arrived.
    /// </summary>
    public IEnumerator Start() {

        // GetInt returns 0 when Credit was never saved, so a player with no stored credit reports
        // 0.
        int UserCredit = PlayerPrefs.GetInt("Credit");
        string fbid = PlayerPrefs.GetString("fbid");
        // Passing a WWWForm to the WWW constructor is what makes the request a POST carrying these
        // three fields rather than a GET.
        WWWForm form = new WWWForm();
        form.AddField("game", "MyGameName");
        form.AddField("usercredit", UserCredit.ToString());
        form.AddField("fbid", fbid);

        WWW download = new WWW(highscore_url, form);
        // Suspends the coroutine until the download completes or fails.
        yield return download;

        // Any non-empty error string takes the offline path and skips parsing, so labels,
        // PlayerPrefs and game1endtime all keep their previous values.
        if (!string.IsNullOrEmpty(download.error)) {

            // Only the Canvas component is enabled here, so the LostInternetCanvas GameObject
            // itself must already be active for Find to locate it.
            Canvas InternetLost = GameObject.Find("LostInternetCanvas").GetComponent<Canvas>();
            InternetLost.enabled = true;
            // Static flag on SpinningManager, set only here and only on failure; it is never
            // cleared in this class.
            SpinningManager.bNoInternetAccess = true;


        }
        else {

            // Then we use the built in JSON parser to parse the content of the page.
            MyObject myObject = JsonUtility.FromJson<MyObject>(download.text);
            // Stored in the static field first, because that field is the value handed to
            // CalStartCountDown below.
            game1endtime = myObject.game1endtime;

            PlayerPrefs.SetString("ServerHour", myObject.lstupdate);
            // The end time reaches CalStartCountDown before StopCountFlag is cleared; keep this
            // order so the flag is lowered only after the countdown has its new target.
            CountDownManager script = GameObject.Find("CountDown").GetComponent<CountDownManager>();
            script.CalStartCountDown(game1endtime);
            CountDownManager.StopCountFlag = false;

            // Saved under the same name as the field, so the end time also persists in PlayerPrefs
            // across restarts.
            PlayerPrefs.SetString("game1endtime", myObject.game1endtime);

            GameObject TopCanvas = GameObject.Find("JackportCanvas");
            // GetComponentsInChildren skips inactive children by default, so a label hidden at
            // this moment gets neither text nor a PlayerPrefs entry.
            textValue = TopCanvas.GetComponentsInChildren<Text>();

            // Each label is matched by exact, case-sensitive GameObject name, and the first
            // matching branch wins. Labels with any other name are left untouched, and two labels
            // with the same name both receive the value. The PlayerPrefs key always equals the
            // label name, so a value is saved only if a label of that name exists.
            for (int i = 0; i < textValue.Length; ++i) {
                if (textValue[i].name == "n1") {
                    textValue[i].text = myObject.n1;
                    PlayerPrefs.SetString("n1", myObject.n1);
                }
                else if (textValue[i].name == "n2") {
                    textValue[i].text = myObject.n2;
                    PlayerPrefs.SetString("n2", myObject.n2);
                }
                else if (textValue[i].name == "n3") {
                    textValue[i].text = myObject.n3;
                    PlayerPrefs.SetString("n3", myObject.n3);
                }
                else if (textValue[i].name == "n4") {
                    textValue[i].text = myObject.n4;
                    PlayerPrefs.SetString("n4", myObject.n4);
                }
                else if (textValue[i].name == "n5") {
                    textValue[i].text = myObject.n5;
                    PlayerPrefs.SetString("n5", myObject.n5);
                }
                else if (textValue[i].name == "n6") {
                    textValue[i].text = myObject.n6;
                    PlayerPrefs.SetString("n6", myObject.n6);
                }
                else if (textValue[i].name == "n7") {
                    textValue[i].text = myObject.n7;
                    PlayerPrefs.SetString("n7", myObject.n7);
                }
                else if (textValue[i].name == "n8") {
                    textValue[i].text = myObject.n8;
                    PlayerPrefs.SetString("n8", myObject.n8);
                }
                else if (textValue[i].name == "n9") {
                    textValue[i].text = myObject.n9;
                    PlayerPrefs.SetString("n9", myObject.n9);
                }
                else if (textValue[i].name == "n10") {
                    textValue[i].text = myObject.n10;
                    PlayerPrefs.SetString("n10", myObject.n10);
                }
                else if (textValue[i].name == "n11") {
                    textValue[i].text = myObject.n11;
                    PlayerPrefs.SetString("n11", myObject.n11);
                }
                else if (textValue[i].name == "n12") {
                    textValue[i].text = myObject.n12;
                    PlayerPrefs.SetString("n12", myObject.n12);
                }
                else if (textValue[i].name == "n13") {
                    textValue[i].text = myObject.n13;
                    PlayerPrefs.SetString("n13", myObject.n13);
                }
                else if (textValue[i].name == "n14") {
                    textValue[i].text = myObject.n14;
                    PlayerPrefs.SetString("n14", myObject.n14);
                }
                else if (textValue[i].name == "n15") {
                    textValue[i].text = myObject.n15;
                    PlayerPrefs.SetString("n15", myObject.n15);
                }
                else if (textValue[i].name == "n16") {
                    textValue[i].text = myObject.n16;
                    PlayerPrefs.SetString("n16", myObject.n16);
                }
                else if (textValue[i].name == "n17") {
                    textValue[i].text = myObject.n17;
                    PlayerPrefs.SetString("n17", myObject.n17);
                }
                else if (textValue[i].name == "n18") {
                    textValue[i].text = myObject.n18;
                    PlayerPrefs.SetString("n18", myObject.n18);
                }
                else if (textValue[i].name == "n19") {
                    textValue[i].text = myObject.n19;
                    PlayerPrefs.SetString("n19", myObject.n19);
                }
                else if (textValue[i].name == "n20") {
                    textValue[i].text = myObject.n20;
                    PlayerPrefs.SetString("n20", myObject.n20);
                }
                else if (textValue[i].name == "n21") {
                    textValue[i].text = myObject.n21;
                    PlayerPrefs.SetString("n21", myObject.n21);
                }
                else if (textValue[i].name == "n22") {
                    textValue[i].text = myObject.n22;
                    PlayerPrefs.SetString("n22", myObject.n22);
                }
                else if (textValue[i].name == "n23") {
                    textValue[i].text = myObject.n23;
                    PlayerPrefs.SetString("n23", myObject.n23);
                }
                else if (textValue[i].name == "n1n2") {
                    textValue[i].text = myObject.n1 + " " + myObject.n2;
                    PlayerPrefs.SetString("n1n2", myObject.n1 + " " + myObject.n2);
                }

                else if (textValue[i].name == "n1n3") {
                    textValue[i].text = myObject.n1 + " " + myObject.n3;
                    PlayerPrefs.SetString("n1n3", myObject.n1 + " " + myObject.n3);
                }
                else if (textValue[i].name == "n2n1") {
                    textValue[i].text = myObject.n2 + " " + myObject.n1;
                    PlayerPrefs.SetString("n2n1", myObject.n2 + " " + myObject.n1);
                }
                else if (textValue[i].name == "n2n3") {
                    textValue[i].text = myObject.n2 + " " + myObject.n3;
                    PlayerPrefs.SetString("n2n3", myObject.n2 + " " + myObject.n3);
                }
                else if (textValue[i].name == "n3n1") {
                    textValue[i].text = myObject.n3 + " " + myObject.n1;
                    PlayerPrefs.SetString("n3n1", myObject.n3 + " " + myObject.n1);
                }
                else if (textValue[i].name == "n3n2") {
                    textValue[i].text = myObject.n3 + " " + myObject.n2;
                    PlayerPrefs.SetString("n3n2", myObject.n3 + " " + myObject.n2);
                }
                else if (textValue[i].name == "Passjackport1") {
                    textValue[i].text = "3,000,000++";
                    PlayerPrefs.SetString("Passjackport1", "3000000");
                }

                else if (textValue[i].name == "p1") {
                    textValue[i].text = myObject.p1;
                    PlayerPrefs.SetString("p1", myObject.p1);
                }
                else if (textValue[i].name == "p2") {
                    textValue[i].text = myObject.p2;
                    PlayerPrefs.SetString("p2", myObject.p2);
                }
                else if (textValue[i].name == "p3") {
                    textValue[i].text = myObject.p3;
                    PlayerPrefs.SetString("p3", myObject.p3);
                }
                else if (textValue[i].name == "p4") {
                    textValue[i].text = myObject.p4;
                    PlayerPrefs.SetString("p4", myObject.p4);
                }
                else if (textValue[i].name == "p5") {
                    textValue[i].text = myObject.p5;
                    PlayerPrefs.SetString("p5", myObject.p5);
                }
                else if (textValue[i].name == "p6") {
                    textValue[i].text = myObject.p6;
                    PlayerPrefs.SetString("p6", myObject.p6);
                }
                else if (textValue[i].name == "p7") {
                    textValue[i].text = myObject.p7;
                    PlayerPrefs.SetString("p7", myObject.p7);
                }
                else if (textValue[i].name == "p8") {
                    textValue[i].text = myObject.p8;
                    PlayerPrefs.SetString("p8", myObject.p8);
                }
                else if (textValue[i].name == "p9") {
                    textValue[i].text = myObject.p9;
                    PlayerPrefs.SetString("p9", myObject.p9);
                }
                else if (textValue[i].name == "p10") {
                    textValue[i].text = myObject.p10;
                    PlayerPrefs.SetString("p10", myObject.p10);
                }
                else if (textValue[i].name == "p11") {
                    textValue[i].text = myObject.p11;
                    PlayerPrefs.SetString("p11", myObject.p11);
                }
                else if (textValue[i].name == "p12") {
                    textValue[i].text = myObject.p12;
                    PlayerPrefs.SetString("p12", myObject.p12);
                }
                else if (textValue[i].name == "p13") {
                    textValue[i].text = myObject.p13;
                    PlayerPrefs.SetString("p13", myObject.p13);
                }
                else if (textValue[i].name == "p14") {
                    textValue[i].text = myObject.p14;
                    PlayerPrefs.SetString("p14", myObject.p14);
                }
                else if (textValue[i].name == "p15") {
                    textValue[i].text = myObject.p15;
                    PlayerPrefs.SetString("p15", myObject.p15);
                }
                else if (textValue[i].name == "p16") {
                    textValue[i].text = myObject.p16;
                    PlayerPrefs.SetString("p16", myObject.p16);
                }
                else if (textValue[i].name == "p17") {
                    textValue[i].text = myObject.p17;
                    PlayerPrefs.SetString("p17", myObject.p17);
                }
                else if (textValue[i].name == "p18") {
                    textValue[i].text = myObject.p18;
                    PlayerPrefs.SetString("p18", myObject.p18);
                }
                else if (textValue[i].name == "p19") {
                    textValue[i].text = myObject.p19;
                    PlayerPrefs.SetString("p19", myObject.p19);
                }
                else if (textValue[i].name == "p20") {
                    textValue[i].text = myObject.p20;
                    PlayerPrefs.SetString("p20", myObject.p20);
                }
                else if (textValue[i].name == "p21") {
                    textValue[i].text = myObject.p21;
                    PlayerPrefs.SetString("p21", myObject.p21);
                }
                else if (textValue[i].name == "p22") {
                    textValue[i].text = myObject.p22;
                    PlayerPrefs.SetString("p22", myObject.p22);
                }
                else if (textValue[i].name == "p23") {
                    textValue[i].text = myObject.p23;
                    PlayerPrefs.SetString("p23", myObject.p23);
                }
                else if (textValue[i].name == "p1p2") {
                    textValue[i].text = myObject.p1 + " " + myObject.p2;
                    PlayerPrefs.SetString("p1p2", myObject.p1 + " " + myObject.p2);
                }

                else if (textValue[i].name == "p1p3") {
                    textValue[i].text = myObject.p1 + " " + myObject.p3;
                    PlayerPrefs.SetString("p1p3", myObject.p1 + " " + myObject.p3);
                }
                else if (textValue[i].name == "p2p1") {
                    textValue[i].text = myObject.p2 + " " + myObject.p1;
                    PlayerPrefs.SetString("p2p1", myObject.p2 + " " + myObject.p1);
                }
                else if (textValue[i].name == "p2p3") {
                    textValue[i].text = myObject.p2 + " " + myObject.p3;
                    PlayerPrefs.SetString("p2p3", myObject.p2 + " " + myObject.p3);
                }
                else if (textValue[i].name == "p3p1") {
                    textValue[i].text = myObject.p3 + " " + myObject.p1;
                    PlayerPrefs.SetString("p3p1", myObject.p3 + " " + myObject.p1);
                }
                else if (textValue[i].name == "p3p2") {
                    textValue[i].text = myObject.p3 + " " + myObject.p2;
                    PlayerPrefs.SetString("p3p2", myObject.p3 + " " + myObject.p2);
                }
            }

        }


        // Runs after both the error and the success branch, releasing the finished request.
        download.Dispose();
    }
}
