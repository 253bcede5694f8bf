/*
 * Drives the level-finish screen. It keeps a coin balance in the PlayerPrefs key Credit, shows it
 * on the Text named Credit under HUDCanvas, and lets the player replay, return to game selection
 * or quit. Restart replays the game stored in CurGame only when the balance covers that game's
 * EntryGameN cost, deducting the cost before loading the level. Escape returns to the SelectGame
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelFinishManager : MonoBehaviour
{
    private Canvas canvas;
    private int nCurGame;
    private int nEntryCoin;
    private int EntryCointRequiredIndex;
    private int nCreditTextIndex;
    private int nCredit;

    private Text[] textValue;
    public Text MessageUser;


    void Start()
    {

        canvas = GetComponent<Canvas>();
        // Seeds a first-run balance of 100 so that the HUD and Restart have a value to read.
        if (!PlayerPrefs.HasKey("Credit"))
        {
            PlayerPrefs.SetInt("Credit", 100);

        }
        UpdateCredit();
    }
    /// <summary>
    /// Relies on CurGame and EntryGameN having been written elsewhere; a missing EntryGameN key
    /// reads as 0, so that game costs nothing.
    /// </summary>
    public void Restart()
    {
     

        if (PlayerPrefs.HasKey("Credit"))
        {
            // Remembers which child of HUDCanvas is the Credit label so the new balance can be
            // shown without searching again. If none matches, the index keeps its previous value,
            // which is 0 on the first call.
            GameObject canvasObj = GameObject.Find("HUDCanvas");
            textValue = canvasObj.GetComponentsInChildren<Text>();
            for (int i = 0; i < textValue.Length; i++)
            {
                if (textValue[i].name == "Credit")
                {
                    nCreditTextIndex = i;
                    break;
                }
            }
            // The balance is read once here and reused by every case below.
            nCredit = PlayerPrefs.GetInt("Credit");

        }

        if (PlayerPrefs.HasKey("CurGame"))
        {
            nCurGame = PlayerPrefs.GetInt("CurGame");

            switch (nCurGame)
            {
                case 1:
                    nEntryCoin = PlayerPrefs.GetInt("EntryGame1");
                    // Example: with Credit 100 and EntryGame1 30, this saves 70, shows "70" and
                    // loads Level 01. With Credit 20, only a log line is written and the scene
                    // stays.
                    if(nCredit >= nEntryCoin)
                    {
                        PlayerPrefs.SetInt("Credit", (nCredit - nEntryCoin));
                        textValue[nCreditTextIndex].text = (nCredit - nEntryCoin).ToString();
                        Application.LoadLevel("Level 01");
                    }
                    else
                    {
                        Debug.Log("Out of Coin!!!!!!!");
                    }

                   
                    break;

                // Cases 2 to 6 repeat case 1, each with its own EntryGameN key and Level 0N scene.
                case 2:
                    nEntryCoin = PlayerPrefs.GetInt("EntryGame2");
                    if (nCredit >= nEntryCoin)
                    {
                        PlayerPrefs.SetInt("Credit", (nCredit - nEntryCoin));
                        textValue[nCreditTextIndex].text = (nCredit - nEntryCoin).ToString();
                        Application.LoadLevel("Level 02");
                    }
                    else
                    {
                        Debug.Log("Out of Coin!!!!!!!");
                    }


                    break;
                case 3:
                    nEntryCoin = PlayerPrefs.GetInt("EntryGame3");
                    if (nCredit >= nEntryCoin)
                    {
                        PlayerPrefs.SetInt("Credit", (nCredit - nEntryCoin));
                        textValue[nCreditTextIndex].text = (nCredit - nEntryCoin).ToString();
                        Application.LoadLevel("Level 03");
                    }
                    else
                    {
                        Debug.Log("Out of Coin!!!!!!!");
                    }


                    break;
                case 4:
                    nEntryCoin = PlayerPrefs.GetInt("EntryGame4");
                    if (nCredit >= nEntryCoin)
                    {
                        PlayerPrefs.SetInt("Credit", (nCredit - nEntryCoin));
                        textValue[nCreditTextIndex].text = (nCredit - nEntryCoin).ToString();
                        Application.LoadLevel("Level 04");
                    }
                    else
                    {
                        Debug.Log("Out of Coin!!!!!!!");
                    }


                    break;
                case 5:
                    nEntryCoin = PlayerPrefs.GetInt("EntryGame5");
                    if (nCredit >= nEntryCoin)
                    {
                        PlayerPrefs.SetInt("Credit", (nCredit - nEntryCoin));
                        textValue[nCreditTextIndex].text = (nCredit - nEntryCoin).ToString();
                        Application.LoadLevel("Level 05");
                    }
                    else
                    {
                        Debug.Log("Out of Coin!!!!!!!");
                    }


                    break;

                case 6:
                    nEntryCoin = PlayerPrefs.GetInt("EntryGame6");
                    if (nCredit >= nEntryCoin)
                    {
                        PlayerPrefs.SetInt("Credit", (nCredit - nEntryCoin));
                        textValue[nCreditTextIndex].text = (nCredit - nEntryCoin).ToString();
                        Application.LoadLevel("Level 06");
                    }
                    else
                    {
                        Debug.Log("Out of Coin!!!!!!!");
                    }


                    break;







                // Any CurGame outside 1 to 6 only prints a message.
                default:
                    print("Incorrect intelligence CurGame.");
                    break;





            }
        }



    }

    /// <summary>
    /// Called from Start, this writes the stored Credit into every Text named Credit under
    /// HUDCanvas and leaves them untouched when the key is absent.
    /// </summary>
    void UpdateCredit()
    {
        GameObject canvasObj = GameObject.Find("HUDCanvas");
        Text[] textValues = canvasObj.GetComponentsInChildren<Text>();
        for(int i = 0; i < textValues.Length; i++)
        {
            if (textValues[i].name == "Credit" && PlayerPrefs.HasKey("Credit"))
            {
                int nCredit = PlayerPrefs.GetInt("Credit");
                textValues[i].text = nCredit.ToString();

            }
        }
    }
        void Update()
    {


        // Checked each frame, so Escape leaves this screen for SelectGame at any time.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("SelectGame");
        }

    }

    public void SelectGame()
    {
        // StartCoroutine runs PopMessage up to its first yield at once, so the text is set before
        // the scene load is requested.
        StartCoroutine(PopMessage("Loading ..."));

        Application.LoadLevel("SelectGame");
    }


    public void Quit()
    {
        Application.Quit();
    }


    /// <summary>
    /// Shows msg, waits one second, then fades the label's alpha to 0 over one second; the final
    /// false makes the fade follow scaled time.
    /// </summary>
    IEnumerator PopMessage(string msg)
    {
        MessageUser.text = msg;
        yield return new WaitForSeconds(1);
        MessageUser.CrossFadeAlpha(0, 1, false);
    }
}
