/*
 * Fetches the global standings from a score server when the scene starts and copies them into
 * labelled Text elements. Start runs as a coroutine: it posts the stored fbid and fbname, waits
 * for the reply, parses the JSON body into MyObject, and writes each of its twenty strings into
 * the child Text of StandingsCanvas that has the same name. On a download error it only prints the
 * message, so the labels keep whatever text they had.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class GlobalStandingsManager : MonoBehaviour {
    /// <summary>
    /// Filled from PlayerPrefs in Start and sent as the fbid and fbname form fields.
    /// </summary>
    private string fbname;
    private string fbid;
    private string game1score;
    private string game2score;
    private string game3score;
    private string game4score;
    private string game5score;
    private string game6score;

    private string game;

    /// <summary>
    /// Receives the POST form; the reply is parsed as a JSON object whose keys match the fields of
    /// MyObject.
    /// </summary>
    string highscore_url = "https://scores.example/myapplocation/unity/getglobalstandings.php";

    /// <summary>
    /// JsonUtility needs this attribute and fills fields by exact name, so standingN and
    /// standingscoreN pair up by index N. A key absent from the reply leaves its field null.
    /// </summary>
    [System.Serializable]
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
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the yield below suspends this object
    /// until the request finishes without blocking the frame.
    /// </summary>
    IEnumerator Start()
{
    fbname = PlayerPrefs.GetString("fbname");
    fbid = PlayerPrefs.GetString("fbid");


    // Passing a WWWForm makes WWW send a POST with the two fields as form data.
    WWWForm form = new WWWForm();
    form.AddField("fbid", fbid);
    form.AddField("fbname", fbname);
    WWW download = new WWW(highscore_url, form);
    // Resumes once the download has completed or failed; error is non-empty only on failure.
    yield return download;
    if (!string.IsNullOrEmpty(download.error))
    {
            print("Error downloading: " + download.error);
        }
    else
    {
            Debug.Log(download.text);
            // Malformed JSON makes FromJson throw and ends the coroutine here, leaving the labels
            // unchanged.
            var myObject = JsonUtility.FromJson<MyObject>( download.text);
            
            // Logs the parsed pairs from index 1 through 9, then index 0.
            Debug.Log("Global Standings Managerrrrrrrrrrrrrr="+myObject.standing1+", "+ myObject.standingscore1+ ", " + myObject.standing2+ ", " + myObject.standingscore2 + ", " + myObject.standing3 + ", " + myObject.standingscore3
                + ", " + myObject.standing4 + ", " + myObject.standingscore4 + ", " + myObject.standing5 + ", " + myObject.standingscore5 + ", " + myObject.standing6 + ", " + myObject.standingscore6
                + ", " + myObject.standing7 + ", " + myObject.standingscore7 + ", " + myObject.standing8 + ", " + myObject.standingscore8 + ", " + myObject.standing9 + ", " + myObject.standingscore9
                + ", " + myObject.standing0 + ", " + myObject.standingscore0);

            // StandingsCanvas must exist in the scene; otherwise Find returns null and the next
            // line throws.
            GameObject canvasObj = GameObject.Find("StandingsCanvas");
            // Includes Text components on nested children, but this overload skips inactive ones.
            Text[] textValues = canvasObj.GetComponentsInChildren<Text>();
            // Every label is checked against all twenty names. A label whose name matches none is
            // left as it is, and two labels with the same name both get the value.
            for (int i = 0; i < textValues.Length; i++)
            {
                if (textValues[i].name == "standing0")
                {
                    textValues[i].text = myObject.standing0;
                }

                if (textValues[i].name == "standing1")
                {
                    textValues[i].text = myObject.standing1;
                }

                if (textValues[i].name == "standing2")
                {
                    textValues[i].text =myObject.standing2;
                }

                if (textValues[i].name == "standing3")
                {
                    textValues[i].text = myObject.standing3;
                }
             
                if (textValues[i].name == "standing4")
                {
                    textValues[i].text = myObject.standing4;
                }

                if (textValues[i].name == "standing5")
                {
                    textValues[i].text = myObject.standing5;
                }

                if (textValues[i].name == "standing6")
                {
                    textValues[i].text = myObject.standing6;
                }

                if (textValues[i].name == "standing7")
                {
                    textValues[i].text = myObject.standing7;
                }

                if (textValues[i].name == "standing8")
                {
                    textValues[i].text = myObject.standing8;
                }

                if (textValues[i].name == "standing9")
                {
                    textValues[i].text = myObject.standing9;
                }


                // Score labels follow the same scheme; for example, a Text named standingscore3
                // receives myObject.standingscore3.
                if (textValues[i].name == "standingscore0")
                {
                    textValues[i].text = myObject.standingscore0;
                }

                if (textValues[i].name == "standingscore1")
                {
                    textValues[i].text = myObject.standingscore1;
                }

                if (textValues[i].name == "standingscore2")
                {
                    textValues[i].text = myObject.standingscore2;
                }

                if (textValues[i].name == "standingscore3")
                {
                    textValues[i].text = myObject.standingscore3;
                }

                if (textValues[i].name == "standingscore4")
                {
                    textValues[i].text = myObject.standingscore4;
                }

                if (textValues[i].name == "standingscore5")
                {
                    textValues[i].text = myObject.standingscore5;
                }

                if (textValues[i].name == "standingscore6")
                {
                    textValues[i].text = myObject.standingscore6;
                }

                if (textValues[i].name == "standingscore7")
                {
                    textValues[i].text = myObject.standingscore7;
                }

                if (textValues[i].name == "standingscore8")
                {
                    textValues[i].text = myObject.standingscore8;
                }

                if (textValues[i].name == "standingscore9")
                {
                    textValues[i].text = myObject.standingscore9;
                }



            }

        }
    // Releases the request on both the success and the error path.
    download.Dispose();
}
}
