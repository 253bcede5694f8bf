/*
 * Prepares tournament entries. Each SelectGameN shows the EntryGameN cost on the EntryCoinRequired
 * label of TourEntryCanvas and stores isTourGame 1, GunPower and CurGame for that game without
 * loading a scene. TourRestart replays that setup for the stored game and shows the entry canvas;
 * for a non-tour game it hands over to ADCManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreTourEntryManager : MonoBehaviour
{

    private int nEntryCoin;
    private int EntryCointRequiredIndex;


    private Canvas canvas;

    
        /// <summary>
        /// Passes a fixed store address to Application.OpenURL.
        /// </summary>
        public void RateAndReview()
    {
        Application.OpenURL("market://details?id=com.example.littleshooter");
    }

    /// <summary>
    /// LevelFinishManager.Restart and TourRestart later read the keys stored here; a missing
    /// EntryGame1 key shows as 0.
    /// </summary>
    public void SelectGame1()
    {
        nEntryCoin = PlayerPrefs.GetInt("EntryGame1");
        UpdateEntryCointRequired(nEntryCoin);

        PlayerPrefs.SetInt("isTourGame", 1);
        PlayerPrefs.SetInt("GunPower", 1);
        PlayerPrefs.SetInt("CurGame", 1);
       
    }

    public void SelectGame2()
    {
        nEntryCoin = PlayerPrefs.GetInt("EntryGame2");
        UpdateEntryCointRequired(nEntryCoin);

        PlayerPrefs.SetInt("isTourGame", 1);
        PlayerPrefs.SetInt("GunPower", 2);
        PlayerPrefs.SetInt("CurGame", 2);

    }

    public void SelectGame3()
    {
        nEntryCoin = PlayerPrefs.GetInt("EntryGame3");
        UpdateEntryCointRequired(nEntryCoin);

        PlayerPrefs.SetInt("isTourGame", 1);
        PlayerPrefs.SetInt("GunPower", 3);
        PlayerPrefs.SetInt("CurGame", 3);

    }

    public void SelectGame4()
    {
        nEntryCoin = PlayerPrefs.GetInt("EntryGame4");
        UpdateEntryCointRequired(nEntryCoin);

        PlayerPrefs.SetInt("isTourGame", 1);
        PlayerPrefs.SetInt("GunPower", 4);
        PlayerPrefs.SetInt("CurGame", 4);

    }

    public void SelectGame5()
    {
        nEntryCoin = PlayerPrefs.GetInt("EntryGame5");
        UpdateEntryCointRequired(nEntryCoin);

        PlayerPrefs.SetInt("isTourGame", 1);
        PlayerPrefs.SetInt("GunPower", 5);
        PlayerPrefs.SetInt("CurGame", 5);

    }

    public void SelectGame6()
    {
        nEntryCoin = PlayerPrefs.GetInt("EntryGame6");
        UpdateEntryCointRequired(nEntryCoin);

        PlayerPrefs.SetInt("isTourGame", 1);
        // Game 6 uses GunPower 5, as in GameSelectManager.
        PlayerPrefs.SetInt("GunPower", 5);
        PlayerPrefs.SetInt("CurGame", 6);

    }

    public void TourRestart()
    {
        // Does nothing unless both keys were stored, for example by a SelectGameN here or in
        // GameSelectManager.
        if(PlayerPrefs.HasKey("CurGame") && PlayerPrefs.HasKey("isTourGame"))
        {

            if( PlayerPrefs.GetInt("isTourGame")== 1)
            {
                switch (PlayerPrefs.GetInt("CurGame"))
                {
                    case 1:
                        SelectGame1();
                        break;

                    case 2:
                        SelectGame2();
                        break;

                    case 3:
                        SelectGame3();

                        break;

                    case 4:
                        SelectGame4();

                        break;
                    case 5:
                        SelectGame5();
                        break;

                    case 6:
                        SelectGame6();
                        break;










                    default:
                        print("Incorrect intelligence CurGame.");
                        break;





                }

                // Runs after the switch, so even an unknown CurGame still enables the entry
                // canvas; TourEntryCanvas must exist or this line throws.
                Canvas canv = GameObject.Find("TourEntryCanvas").GetComponent<Canvas>();
                canv.enabled = true;
            }
            else
            if (PlayerPrefs.GetInt("isTourGame") == 0)
            {
                // With isTourGame 0, as GameSelectManager stores it, the ADCManager object must be
                // in the scene for WatchVideoFreeGame to be reached.
                ADCManager admanager = GameObject.Find("ADCManager").GetComponent<ADCManager>();
                admanager.WatchVideoFreeGame();
            }

        }


    }

    /// <summary>
    /// The parameter shadows the field of the same name. Every active Text named EntryCoinRequired
    /// under the canvas gets the value.
    /// </summary>
    void UpdateEntryCointRequired(int nEntryCoin)
    {
        GameObject canvasObj = GameObject.Find("TourEntryCanvas");
        Text[] textValues = canvasObj.GetComponentsInChildren<Text>();
        for (int i = 0; i < textValues.Length; i++)
        {
            if (textValues[i].name == "EntryCoinRequired")
            {
                textValues[i].text = nEntryCoin.ToString();

            }
        }
    }
}
