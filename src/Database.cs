/*
 * Prepares stored game settings and the menu canvas when the scene starts. Start writes session
 * values into PlayerPrefs every time, and seeds records, winner strings and unlock flags only when
 * they are missing. It also rewrites the six prize and entry amounts on every run. It then reads
 * those stored values back to enable or disable the game and tournament buttons, show or hide
 * their lock images, and fill the credit, entry and prize labels under the canvas named HUDCanvas.
 * The order matters, because the labels and unlock states read keys that earlier steps in Start
 * write.
 */
using UnityEngine;
using UnityEngine.UI;

public class Database : MonoBehaviour
{

    /// <summary>
    /// Level read back from PlayerPrefs at the end of Start; nothing else in this class reads it.
    /// </summary>
    private int CurLevel;
    private int nPower;

    /// <summary>
    /// Runs once when the component is first enabled; every value written here can be read by any
    /// later PlayerPrefs reader in the same run.
    /// </summary>
    void Start()
    {
        // These session keys are overwritten on every Start, so anything left by a previous
        // session is discarded; for example a stored CurGameStatus of any other text reads FAIL
        // after the scene loads, and CurRecord is reset to 777.
        PlayerPrefs.SetInt("isTourGame", 0);
        PlayerPrefs.SetInt("CurGame", 1);
        PlayerPrefs.SetString("CurGameStatus", "FAIL");
        PlayerPrefs.SetInt("CurLevel", 1);
        PlayerPrefs.SetString("Timer", "OFF");
        PlayerPrefs.SetFloat("CurRecord", 777);
        // Only Record1 is tested, so the five record slots are seeded to 0 together on the first
        // run and left untouched afterwards, which keeps saved records across restarts.
        if (!PlayerPrefs.HasKey("Record1"))
        {
            PlayerPrefs.SetFloat("Record1", 0);
            PlayerPrefs.SetFloat("Record2", 0);
            PlayerPrefs.SetFloat("Record3", 0);
            PlayerPrefs.SetFloat("Record4", 0);
            PlayerPrefs.SetFloat("Record5", 0);
        }

        // Prize amounts are written unconditionally, so these values replace any stored ones each
        // time; the label loop below displays them, e.g. PrizeGame6 shows 100.
        PlayerPrefs.SetInt("PrizeGame1", 50);
        PlayerPrefs.SetInt("PrizeGame2", 60);
        PlayerPrefs.SetInt("PrizeGame3", 70);
        PlayerPrefs.SetInt("PrizeGame4", 80);
        PlayerPrefs.SetInt("PrizeGame5", 90);
        PlayerPrefs.SetInt("PrizeGame6", 100);

        // Entry amounts follow the same rule: rewritten on every Start, from 25 for the first game
        // up in steps of 5 to 50 for the sixth.
        PlayerPrefs.SetInt("EntryGame1", 25);
        PlayerPrefs.SetInt("EntryGame2", 30);
        PlayerPrefs.SetInt("EntryGame3", 35);
        PlayerPrefs.SetInt("EntryGame4", 40);
        PlayerPrefs.SetInt("EntryGame5", 45);
        PlayerPrefs.SetInt("EntryGame6", 50);

        // Each winner string is seeded with NONE only when its own key is missing, so a saved
        // value survives restarts.
        if (!PlayerPrefs.HasKey("winnergame"))
        {
            PlayerPrefs.SetString("winnergame", "NONE");

        }
        if (!PlayerPrefs.HasKey("winnerlstupdate"))
        {
            PlayerPrefs.SetString("winnerlstupdate", "NONE");
        }

        if (!PlayerPrefs.HasKey("lastwinnergame"))
        {
            PlayerPrefs.SetString("lastwinnergame", "NONE");
        }
        if (!PlayerPrefs.HasKey("lastwinnerlstupdate"))
        {
            PlayerPrefs.SetString("lastwinnerlstupdate", "NONE");
        }


        // Unlock1 alone guards both blocks: on the first run the first normal and first tournament
        // game are unlocked (1) and the other five of each are locked (0); later runs keep
        // whatever the stored flags say.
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


        // GameObject.Find returns null if no active object is named HUDCanvas, and then the next
        // line throws; GetComponentsInChildren by default returns only components on active
        // children, so inactive buttons are skipped.
        GameObject HudCanvas = GameObject.Find("HUDCanvas");
        Button[] Buttons = HudCanvas.GetComponentsInChildren<Button>();
        
        // Every button is tested against all twelve names, and only the matching pair of checks
        // can change it. A flag of 1 enables the Button component and 0 disables it; any other
        // stored value leaves the button as it was in the scene.
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (Buttons[i].name == "BtnGame1" && PlayerPrefs.GetInt("Unlock1") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnGame1" && PlayerPrefs.GetInt("Unlock1") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnGame2" && PlayerPrefs.GetInt("Unlock2") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnGame2" && PlayerPrefs.GetInt("Unlock2") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnGame3" && PlayerPrefs.GetInt("Unlock3") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnGame3" && PlayerPrefs.GetInt("Unlock3") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnGame4" && PlayerPrefs.GetInt("Unlock4") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnGame4" && PlayerPrefs.GetInt("Unlock4") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnGame5" && PlayerPrefs.GetInt("Unlock5") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnGame5" && PlayerPrefs.GetInt("Unlock5") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnGame6" && PlayerPrefs.GetInt("Unlock6") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnGame6" && PlayerPrefs.GetInt("Unlock6") == 0)
                Buttons[i].enabled = false;

            //-------------Tournament----------------
            if (Buttons[i].name == "BtnTourGame1" && PlayerPrefs.GetInt("UnlockTour1") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnTourGame1" && PlayerPrefs.GetInt("UnlockTour1") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnTourGame2" && PlayerPrefs.GetInt("UnlockTour2") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnTourGame2" && PlayerPrefs.GetInt("UnlockTour2") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnTourGame3" && PlayerPrefs.GetInt("UnlockTour3") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnTourGame3" && PlayerPrefs.GetInt("UnlockTour3") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnTourGame4" && PlayerPrefs.GetInt("UnlockTour4") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnTourGame4" && PlayerPrefs.GetInt("UnlockTour4") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnTourGame5" && PlayerPrefs.GetInt("UnlockTour5") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnTourGame5" && PlayerPrefs.GetInt("UnlockTour5") == 0)
                Buttons[i].enabled = false;

            if (Buttons[i].name == "BtnTourGame6" && PlayerPrefs.GetInt("UnlockTour6") == 1)
                Buttons[i].enabled = true;
            else if (Buttons[i].name == "BtnTourGame6" && PlayerPrefs.GetInt("UnlockTour6") == 0)
                Buttons[i].enabled = false;


        }
        // Lock images use the inverse rule: a flag of 1 hides the image and 0 shows it, so a
        // locked slot has a disabled button and a visible lock. Values other than 0 or 1 leave the
        // image unchanged.
        Image[] Images = HudCanvas.GetComponentsInChildren<Image>();
        for (int i = 0; i < Images.Length; i++)
        {
            if (Images[i].name == "LockImageGame1" && PlayerPrefs.GetInt("Unlock1") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageGame1" && PlayerPrefs.GetInt("Unlock1") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageGame2" && PlayerPrefs.GetInt("Unlock2") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageGame2" && PlayerPrefs.GetInt("Unlock2") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageGame3" && PlayerPrefs.GetInt("Unlock3") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageGame3" && PlayerPrefs.GetInt("Unlock3") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageGame4" && PlayerPrefs.GetInt("Unlock4") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageGame4" && PlayerPrefs.GetInt("Unlock4") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageGame5" && PlayerPrefs.GetInt("Unlock5") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageGame5" && PlayerPrefs.GetInt("Unlock5") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageGame6" && PlayerPrefs.GetInt("Unlock6") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageGame6" && PlayerPrefs.GetInt("Unlock6") == 0)
                Images[i].enabled = true;
            //-----------------Tournament-------------------

            if (Images[i].name == "LockImageTourGame1" && PlayerPrefs.GetInt("UnlockTour1") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageTourGame1" && PlayerPrefs.GetInt("UnlockTour1") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageTourGame2" && PlayerPrefs.GetInt("UnlockTour2") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageTourGame2" && PlayerPrefs.GetInt("UnlockTour2") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageTourGame3" && PlayerPrefs.GetInt("UnlockTour3") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageTourGame3" && PlayerPrefs.GetInt("UnlockTour3") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageTourGame4" && PlayerPrefs.GetInt("UnlockTour4") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageTourGame4" && PlayerPrefs.GetInt("UnlockTour4") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageTourGame5" && PlayerPrefs.GetInt("UnlockTour5") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageTourGame5" && PlayerPrefs.GetInt("UnlockTour5") == 0)
                Images[i].enabled = true;

            if (Images[i].name == "LockImageTourGame6" && PlayerPrefs.GetInt("UnlockTour6") == 1)
                Images[i].enabled = false;
            else if (Images[i].name == "LockImageTourGame6" && PlayerPrefs.GetInt("UnlockTour6") == 0)
                Images[i].enabled = true;
        }

        // This finds the same canvas again by name, so the null case above applies here too.
        GameObject CanvasHud = GameObject.Find("HUDCanvas");
        Text[] Txts = CanvasHud.GetComponentsInChildren<Text>();
        for (int i = 0; i < Txts.Length; i++)
        {
            // When no Credit key exists, the label shows 50 but nothing is saved, so a later
            // GetInt("Credit") still returns the default 0; once the key exists, its stored number
            // is shown instead, e.g. a stored 120 displays as 120.
            if (Txts[i].name == "Credit" && !PlayerPrefs.HasKey("Credit"))
            {
                Txts[i].text = "50";
                
            }
            else if (Txts[i].name == "Credit" && PlayerPrefs.HasKey("Credit"))
            {
                int nCredit = PlayerPrefs.GetInt("Credit");
                Txts[i].text = nCredit.ToString();
            }
            // HasKey is always true for the entry and prize keys at this point, since Start wrote
            // them above; the label EntryValueGame3 therefore reads 35, and PrizeGame3 reads 70.
            if (Txts[i].name == "EntryValueGame1" && PlayerPrefs.HasKey("EntryGame1"))
            {
                Txts[i].text = PlayerPrefs.GetInt("EntryGame1").ToString();

            }
            if (Txts[i].name == "EntryValueGame2" && PlayerPrefs.HasKey("EntryGame2"))
            {
                Txts[i].text = PlayerPrefs.GetInt("EntryGame2").ToString();

            }
            if (Txts[i].name == "EntryValueGame3" && PlayerPrefs.HasKey("EntryGame3"))
            {
                Txts[i].text = PlayerPrefs.GetInt("EntryGame3").ToString();

            }
            if (Txts[i].name == "EntryValueGame4" && PlayerPrefs.HasKey("EntryGame4"))
            {
                Txts[i].text = PlayerPrefs.GetInt("EntryGame4").ToString();

            }
            if (Txts[i].name == "EntryValueGame5" && PlayerPrefs.HasKey("EntryGame5"))
            {
                Txts[i].text = PlayerPrefs.GetInt("EntryGame5").ToString();

            }
            if (Txts[i].name == "EntryValueGame6" && PlayerPrefs.HasKey("EntryGame6"))
            {
                Txts[i].text = PlayerPrefs.GetInt("EntryGame6").ToString();

            }


            // Prize labels share their names with the stored keys, so each PrizeGameN text shows
            // the PrizeGameN value directly.
            if (Txts[i].name == "PrizeGame1" && PlayerPrefs.HasKey("PrizeGame1"))
            {
                Txts[i].text = PlayerPrefs.GetInt("PrizeGame1").ToString();

            }
            if (Txts[i].name == "PrizeGame2" && PlayerPrefs.HasKey("PrizeGame2"))
            {
                Txts[i].text = PlayerPrefs.GetInt("PrizeGame2").ToString();

            }
            if (Txts[i].name == "PrizeGame3" && PlayerPrefs.HasKey("PrizeGame3"))
            {
                Txts[i].text = PlayerPrefs.GetInt("PrizeGame3").ToString();

            }
            if (Txts[i].name == "PrizeGame4" && PlayerPrefs.HasKey("PrizeGame4"))
            {
                Txts[i].text = PlayerPrefs.GetInt("PrizeGame4").ToString();

            }
            if (Txts[i].name == "PrizeGame5" && PlayerPrefs.HasKey("PrizeGame5"))
            {
                Txts[i].text = PlayerPrefs.GetInt("PrizeGame5").ToString();

            }
            if (Txts[i].name == "PrizeGame6" && PlayerPrefs.HasKey("PrizeGame6"))
            {
                Txts[i].text = PlayerPrefs.GetInt("PrizeGame6").ToString();

            }
     
        }

        // Start stored CurLevel as 1 before reaching here, so this branch always runs: Timer ends
        // as ON rather than the OFF written earlier, and GunPower is set to 1 on every Start.
        if (PlayerPrefs.HasKey("CurLevel"))
        {
            CurLevel = PlayerPrefs.GetInt("CurLevel");
            if (CurLevel == 1)
            {
                PlayerPrefs.SetString("Timer", "ON");
                PlayerPrefs.SetInt("GunPower", 1);
        
            }
        }
    }

    void Update()
    {
    }
}
