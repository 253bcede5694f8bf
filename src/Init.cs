/*
 * Seeds the game's PlayerPrefs store at scene start and sets up the opening screen. Keys guarded
 * by HasKey get their defaults only once, on the first run, so balances, bet lists and settings
 * persist between runs. Unguarded keys such as Jackport, PendingUploadCoin and the n-series are
 * reset on every load. After seeding, the stored TotalMoney string is copied into the matching
 * Text under TopCanvas. Last, IsReload picks which pair of bet panels inside RollerCanvas is
 * visible and records that choice in BetMode, then IsReload is set to -1 so the choice applies
 * only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Init : MonoBehaviour
{
    /// <summary>
    /// These scene references are assigned in the Inspector. Every branch at the end of Awake calls
    /// SetActive on ScratchCanvas, RollerSpinner and RollerCanvas, so those three must be set or
    /// Awake throws.
    /// </summary>
    public GameObject ScratchCanvas;
    public GameObject Tapcanvas;
    public GameObject RollerSpinner;
    public GameObject RollerCanvas;
    /// <summary>
    /// Filled in Awake with every Text found under TopCanvas, and used only to locate the
    /// TotalMoney label.
    /// </summary>
    UnityEngine.UI.Text[] textValue;
    void Awake()
    {
        // These three are written unconditionally, so they never carry a stored value into a new
        // load. The BetMode 1 written here is overwritten again by the IsReload branch at the end
        // of Awake.
        PlayerPrefs.SetInt("IsDrawing", 0);
        PlayerPrefs.SetInt("BetMode", 1);
        PlayerPrefs.SetInt("Tabposition", 3);
        

        // From here on, each HasKey guard means its default is written once, on the first run, and
        // later runs keep whatever value was saved.
        if (!PlayerPrefs.HasKey("InterstitialReady"))
        {
            PlayerPrefs.SetInt("InterstitialReady", 0);
        }

        if (!PlayerPrefs.HasKey("CountForVideo"))
        {
            PlayerPrefs.SetInt("CountForVideo", 0);
        }

        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
        }

        //3D 
        if (!PlayerPrefs.HasKey("TotalBetlist"))
        {
            // Only the counter key is tested, so if TotalBetlist already exists the thirty slots
            // betlist1 to betlist30 are left as stored, even if some of them are missing.
            PlayerPrefs.SetInt("TotalBetlist", 0);
            PlayerPrefs.SetString("betlist1", "");
            PlayerPrefs.SetString("betlist2", "");
            PlayerPrefs.SetString("betlist3", "");
            PlayerPrefs.SetString("betlist4", "");
            PlayerPrefs.SetString("betlist5", "");
            PlayerPrefs.SetString("betlist6", "");
            PlayerPrefs.SetString("betlist7", "");
            PlayerPrefs.SetString("betlist8", "");
            PlayerPrefs.SetString("betlist9", "");
            PlayerPrefs.SetString("betlist10", "");
            PlayerPrefs.SetString("betlist11", "");
            PlayerPrefs.SetString("betlist12", "");
            PlayerPrefs.SetString("betlist13", "");
            PlayerPrefs.SetString("betlist14", "");
            PlayerPrefs.SetString("betlist15", "");
            PlayerPrefs.SetString("betlist16", "");
            PlayerPrefs.SetString("betlist17", "");
            PlayerPrefs.SetString("betlist18", "");
            PlayerPrefs.SetString("betlist19", "");
            PlayerPrefs.SetString("betlist20", "");
            PlayerPrefs.SetString("betlist21", "");
            PlayerPrefs.SetString("betlist22", "");
            PlayerPrefs.SetString("betlist23", "");
            PlayerPrefs.SetString("betlist24", "");
            PlayerPrefs.SetString("betlist25", "");
            PlayerPrefs.SetString("betlist26", "");
            PlayerPrefs.SetString("betlist27", "");
            PlayerPrefs.SetString("betlist28", "");
            PlayerPrefs.SetString("betlist29", "");
            PlayerPrefs.SetString("betlist30", "");
        }

        //4D
        if (!PlayerPrefs.HasKey("4dTotalBetlist"))
        {
            // Same scheme for the set labelled 4D, keyed with a 4d prefix: a 4dTotalBetlist
            // counter of 0 plus thirty empty slots.
            PlayerPrefs.SetInt("4dTotalBetlist", 0);
            PlayerPrefs.SetString("4dbetlist1", "");
            PlayerPrefs.SetString("4dbetlist2", "");
            PlayerPrefs.SetString("4dbetlist3", "");
            PlayerPrefs.SetString("4dbetlist4", "");
            PlayerPrefs.SetString("4dbetlist5", "");
            PlayerPrefs.SetString("4dbetlist6", "");
            PlayerPrefs.SetString("4dbetlist7", "");
            PlayerPrefs.SetString("4dbetlist8", "");
            PlayerPrefs.SetString("4dbetlist9", "");
            PlayerPrefs.SetString("4dbetlist10", "");
            PlayerPrefs.SetString("4dbetlist11", "");
            PlayerPrefs.SetString("4dbetlist12", "");
            PlayerPrefs.SetString("4dbetlist13", "");
            PlayerPrefs.SetString("4dbetlist14", "");
            PlayerPrefs.SetString("4dbetlist15", "");
            PlayerPrefs.SetString("4dbetlist16", "");
            PlayerPrefs.SetString("4dbetlist17", "");
            PlayerPrefs.SetString("4dbetlist18", "");
            PlayerPrefs.SetString("4dbetlist19", "");
            PlayerPrefs.SetString("4dbetlist20", "");
            PlayerPrefs.SetString("4dbetlist21", "");
            PlayerPrefs.SetString("4dbetlist22", "");
            PlayerPrefs.SetString("4dbetlist23", "");
            PlayerPrefs.SetString("4dbetlist24", "");
            PlayerPrefs.SetString("4dbetlist25", "");
            PlayerPrefs.SetString("4dbetlist26", "");
            PlayerPrefs.SetString("4dbetlist27", "");
            PlayerPrefs.SetString("4dbetlist28", "");
            PlayerPrefs.SetString("4dbetlist29", "");
            PlayerPrefs.SetString("4dbetlist30", "");
        }

        // Jackport is reset to this string on every load, while JackportExtra below survives
        // between runs. Both are stored as strings, not ints.
        PlayerPrefs.SetString("Jackport", "3000000"); //默认3000000
        if (!PlayerPrefs.HasKey("JackportExtra"))
        {
           PlayerPrefs.SetString("JackportExtra", "0"); //额外
        }

        // The balance and the fifteen Item counters share one guard. On the first run the player
        // starts with 500 and every item at 0, and none of them is reset here after that.
        if (!PlayerPrefs.HasKey("TotalMoney"))
        {
            PlayerPrefs.SetString("TotalMoney", "500");
            PlayerPrefs.SetInt("Item1", 0);
            PlayerPrefs.SetInt("Item2", 0);
            PlayerPrefs.SetInt("Item3", 0);
            PlayerPrefs.SetInt("Item4", 0);
            PlayerPrefs.SetInt("Item5", 0);
            PlayerPrefs.SetInt("Item6", 0);
            PlayerPrefs.SetInt("Item7", 0);
            PlayerPrefs.SetInt("Item8", 0);
            PlayerPrefs.SetInt("Item9", 0);
            PlayerPrefs.SetInt("Item10", 0);
            PlayerPrefs.SetInt("Item11", 0);
            PlayerPrefs.SetInt("Item12", 0);
            PlayerPrefs.SetInt("Item13", 0);
            PlayerPrefs.SetInt("Item14", 0);
            PlayerPrefs.SetInt("Item15", 0);
        }


      // GameObject.Find returns only an active object with this exact name. If there is none it
      // returns null, and the next line throws.
      GameObject TopCanvas = GameObject.Find("TopCanvas");
      // GetComponentsInChildren includes TopCanvas itself and, by default, skips inactive
      // children.
      textValue = TopCanvas.GetComponentsInChildren<UnityEngine.UI.Text>();
      for (int i = 0; i < textValue.Length; i++)
      {
       // Labels are matched by GameObject name. Every Text named TotalMoney gets the stored
       // balance, for example "500" on a first run, and no other Text is touched.
       if (textValue[i].name == "TotalMoney") {
       textValue[i].text = PlayerPrefs.GetString("TotalMoney").ToString();
         }
      }


        // Reset to "0" on every load, unlike TotalMoney, which is kept.
        PlayerPrefs.SetString("PendingUploadCoin", "0");


        // n1 to n23 and the six ordered pairs of n1, n2 and n3 are cleared on every load, so none
        // of them carries over from an earlier session.
        PlayerPrefs.SetString("n1", "");
        PlayerPrefs.SetString("n2", "");
        PlayerPrefs.SetString("n3", "");
        PlayerPrefs.SetString("n4", "");
        PlayerPrefs.SetString("n5", "");
        PlayerPrefs.SetString("n6", "");
        PlayerPrefs.SetString("n7", "");
        PlayerPrefs.SetString("n8", "");
        PlayerPrefs.SetString("n9", "");
        PlayerPrefs.SetString("n10", "");
        PlayerPrefs.SetString("n11", "");
        PlayerPrefs.SetString("n12", "");
        PlayerPrefs.SetString("n13", "");
        PlayerPrefs.SetString("n14", "");
        PlayerPrefs.SetString("n15", "");
        PlayerPrefs.SetString("n16", "");
        PlayerPrefs.SetString("n17", "");
        PlayerPrefs.SetString("n18", "");
        PlayerPrefs.SetString("n19", "");
        PlayerPrefs.SetString("n20", "");
        PlayerPrefs.SetString("n21", "");
        PlayerPrefs.SetString("n22", "");
        PlayerPrefs.SetString("n23", "");
        PlayerPrefs.SetString("n1n2", "");
        PlayerPrefs.SetString("n1n3", "");
        PlayerPrefs.SetString("n2n1", "");
        PlayerPrefs.SetString("n2n3", "");
        PlayerPrefs.SetString("n3n1", "");
        PlayerPrefs.SetString("n3n2", "");


       // GetInt returns 0 when the key was never saved. On a first run with no IsReload key, this
       // 4D branch is therefore the one taken.
       if (PlayerPrefs.GetInt("IsReload") == 0) //4D
       {
            ScratchCanvas.SetActive(false);
            RollerSpinner.SetActive(true);
            RollerCanvas.SetActive(true);
            // Transform.Find looks up a child by name. Each of these four panels must exist under
            // RollerCanvas, or the .gameObject access throws.
            RollerCanvas.transform.Find("BetListScrollView").gameObject.SetActive(false);
            RollerCanvas.transform.Find("BetBoard").gameObject.SetActive(false);
            RollerCanvas.transform.Find("BetListScrollView4D").gameObject.SetActive(true);
            RollerCanvas.transform.Find("BetBoard4D").gameObject.SetActive(true);
            // BetMode records which panel set is shown: 0 goes with the 4D panels and 1 with the
            // 3D panels.
            PlayerPrefs.SetInt("BetMode", 0);
            // Writing -1 means a later load falls into the else branch unless IsReload is set to 0
            // or 1 again before then.
            PlayerPrefs.SetInt("IsReload", -1);
       }else if(PlayerPrefs.GetInt("IsReload") == 1) //3D
       {
            ScratchCanvas.SetActive(false);
            RollerSpinner.SetActive(true);
            RollerCanvas.SetActive(true);
            RollerCanvas.transform.Find("BetListScrollView").gameObject.SetActive(true);
            RollerCanvas.transform.Find("BetBoard").gameObject.SetActive(true);
            RollerCanvas.transform.Find("BetListScrollView4D").gameObject.SetActive(false);
            RollerCanvas.transform.Find("BetBoard4D").gameObject.SetActive(false);
            PlayerPrefs.SetInt("BetMode", 1);
            PlayerPrefs.SetInt("IsReload", -1);
       }
       else
       {
            // Any value other than 0 or 1, including the -1 written above, gives the same 3D
            // layout as the branch for 1.
            ScratchCanvas.SetActive(false);
            RollerSpinner.SetActive(true);
            RollerCanvas.SetActive(true);
            RollerCanvas.transform.Find("BetListScrollView").gameObject.SetActive(true);
            RollerCanvas.transform.Find("BetBoard").gameObject.SetActive(true);
            RollerCanvas.transform.Find("BetListScrollView4D").gameObject.SetActive(false);
            RollerCanvas.transform.Find("BetBoard4D").gameObject.SetActive(false);
            PlayerPrefs.SetInt("BetMode", 1);
            PlayerPrefs.SetInt("IsReload", -1);
       }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
