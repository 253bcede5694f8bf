/*
 * Runs a shop of fifteen items whose ownership and the player's coin total are kept in
 * PlayerPrefs: the total as an integer string under TotalMoney, and each item as a 0 or 1 int
 * under Item1 to Item15. Start caches the message animator and the two audio sources, then shows
 * every item already owned. Each public buyitemN method reads the total and checks the item's
 * flag. When the item is unowned and affordable, it activates the item, saves the flag and the
 * reduced total, then calls UpdateDisplayMoney to refresh the top canvas and raise CoinCouting's
 * static flag. Otherwise it shows a message and plays the decline sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyItemControl : MonoBehaviour
{


    /// <summary>
    /// Item objects shown once owned. Each itemN is paired by hand with the key ItemN and the field
    /// itemNprice in ActiveOwnedItem and in buyitemN, so adding an item means adding it in all of
    /// these places.
    /// </summary>
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public GameObject item5;
    public GameObject item6;
    public GameObject item7;
    public GameObject item8;
    public GameObject item9;
    public GameObject item10;
    public GameObject item11;
    public GameObject item12;
    public GameObject item13;
    public GameObject item14;
    public GameObject item15;

    /// <summary>
    /// Filled by UpdateDisplayMoney from the top canvas's Text children on each purchase, and read
    /// nowhere else in this class.
    /// </summary>
    private Text[] textValue;
    /// <summary>
    /// Found on Text_TotalWon in Start; every purchase outcome runs its ShowTotalWonText coroutine,
    /// so a buy call before Start has run fails with a null reference.
    /// </summary>
    private MsgAnimControl MsgAnim;

    /// <summary>
    /// Played only by UpdateDisplayMoney, after a successful purchase.
    /// </summary>
    private AudioSource CreditAudio;

    public GameObject ObjectCreditAudio;

    /// <summary>
    /// Played both when a purchase is refused and when the item is already owned.
    /// </summary>
    private AudioSource DeclineAudio;
    public GameObject ObjectDeclineAudio;

    /// <summary>
    /// Prices are long because item14price and item15price exceed the int range, and they are
    /// compared with and subtracted from the long parsed from TotalMoney.
    /// </summary>
    private long item1price = 2000;
    private long item2price = 80000;
    private long item3price = 400000;
    private long item4price = 1000000;
    private long item5price = 1000000;
    private long item6price = 1500000;
    private long item7price = 20000000;
    private long item8price = 50000000;
    private long item9price = 60000000;
    private long item10price = 70000000;
    private long item11price = 80000000;
    private long item12price = 90000000;
    private long item13price = 1000000000;
    private long item14price = 1000000000000;
    private long item15price = 9000000000000;

    void Start()
    {
		// GameObject.Find returns null when no active object has this name, and the GetComponent
		// call then throws, so an active Text_TotalWon must exist when Start runs.
		MsgAnim = GameObject.Find("Text_TotalWon").GetComponent<MsgAnimControl>();

        CreditAudio = ObjectCreditAudio.GetComponent<AudioSource>();
        DeclineAudio = ObjectDeclineAudio.GetComponent<AudioSource>();

        // Runs on every load of this component so purchases saved earlier are shown again.
        ActiveOwnedItem();
    }

    /// <summary>
    /// Only switches items on. A key never saved reads as 0 from GetInt, and unowned items keep
    /// whatever active state the scene gave them.
    /// </summary>
    void ActiveOwnedItem()
    {
        if (PlayerPrefs.GetInt("Item1") == 1)
        {
            item1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item2") == 1)
        {
            item2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item3") == 1)
        {
            item3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item4") == 1)
        {
            item4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item5") == 1)
        {
            item5.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item6") == 1)
        {
            item6.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item7") == 1)
        {
            item7.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item8") == 1)
        {
            item8.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item9") == 1)
        {
            item9.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item10") == 1)
        {
            item10.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item11") == 1)
        {
            item11.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item12") == 1)
        {
            item12.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item13") == 1)
        {
            item13.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item14") == 1)
        {
            item14.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Item15") == 1)
        {
            item15.SetActive(true);
        }
    }
    /// <summary>
    /// Three exclusive outcomes: unowned and affordable, unowned and short of coin, or already
    /// owned. Every item price is at most item15price, so an unowned item that cannot be afforded
    /// always reaches the second branch. A flag other than 0 or 1 matches none, and nothing
    /// happens.
    /// </summary>
    public void buyitem1()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        // long.Parse throws if TotalMoney is not a plain integer string, which includes the empty
        // string GetString returns for a key never saved, so a total must be stored before any
        // purchase.
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item1") == 0 &&
            intTotalMoney >= item1price)
        
        {
            // Example: a total of 5000 against item1price 2000 takes this branch; Item1 becomes 1
            // and TotalMoney is saved as "3000".
            item1.SetActive(true);
            PlayerPrefs.SetInt("Item1", 1);
            // Saved before UpdateDisplayMoney runs, because that method reads TotalMoney back from
            // PlayerPrefs for the label instead of taking the new total as an argument.
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item1price).ToString());
            UpdateDisplayMoney(item1price);
        }
        else if (PlayerPrefs.GetInt("Item1") == 0 && 
            intTotalMoney < item15price)
        {
            // Example: a total of 1500 against 2000 lands here, and nothing is saved.
            MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item1") == 1)
        {
             // A second press after a purchase lands here, since the flag is now 1, and no money
             // is taken.
             MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
             DeclineAudio.Play();
        }

    }
    /// <summary>
    /// Same checks as buyitem1, using Item2 and item2price; a total of 100000 leaves 20000 saved.
    /// </summary>
    public void buyitem2()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item2") == 0 &&
            intTotalMoney >= item2price)
        
        {
            item2.SetActive(true);
            PlayerPrefs.SetInt("Item2", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item2price).ToString());
            UpdateDisplayMoney(item2price);
        }
        else if (PlayerPrefs.GetInt("Item2") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item2") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
        
    }
    /// <summary>
    /// Same checks using Item3 and item3price; a total of 1000000 leaves 600000.
    /// </summary>
    public void buyitem3()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item3") == 0 &&
            intTotalMoney >= item3price)
         
        {
            item3.SetActive(true);
            PlayerPrefs.SetInt("Item3", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item3price).ToString());
            UpdateDisplayMoney(item3price);
        }
        else if (PlayerPrefs.GetInt("Item3") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item3") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    
    }
    /// <summary>
    /// Same checks using Item4 and item4price. The test is &gt;=, so a total of exactly 1000000 is
    /// accepted and leaves 0.
    /// </summary>
    public void buyitem4()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item4") == 0 &&
            intTotalMoney >= item4price)
        {
            item4.SetActive(true);
            PlayerPrefs.SetInt("Item4", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item4price).ToString());
            UpdateDisplayMoney(item4price);
        }
        else if (PlayerPrefs.GetInt("Item4") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item4") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item5; item5price equals item4price, so a total of 999999 is refused for
    /// both.
    /// </summary>
    public void buyitem5()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item5") == 0 &&
            intTotalMoney >= item5price)
        {
            item5.SetActive(true);
            PlayerPrefs.SetInt("Item5", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item5price).ToString());
            UpdateDisplayMoney(item5price);
        }
        else if (PlayerPrefs.GetInt("Item5") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item5") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item6 and item6price; a total of 2000000 leaves 500000.
    /// </summary>
    public void buyitem6()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item6") == 0 &&
            intTotalMoney >= item6price)
        {
            item6.SetActive(true);
            PlayerPrefs.SetInt("Item6", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item6price).ToString());
            UpdateDisplayMoney(item6price);
        }
        else if (PlayerPrefs.GetInt("Item6") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item6") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item7 and item7price; a total of 19999999 shows the short-of-coin message.
    /// </summary>
    public void buyitem7()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item7") == 0 &&
            intTotalMoney >= item7price)
        {
            item7.SetActive(true);
            PlayerPrefs.SetInt("Item7", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item7price).ToString());
            UpdateDisplayMoney(item7price);
        }
        else if (PlayerPrefs.GetInt("Item7") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item7") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item8 and item8price.
    /// </summary>
    public void buyitem8()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item8") == 0 &&
            intTotalMoney >= item8price)
        {
            item8.SetActive(true);
            PlayerPrefs.SetInt("Item8", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item8price).ToString());
            UpdateDisplayMoney(item8price);
        }
        else if (PlayerPrefs.GetInt("Item8") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item8") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item9 and item9price.
    /// </summary>
    public void buyitem9()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item9") == 0 &&
            intTotalMoney >= item9price)
        {
            item9.SetActive(true);
            PlayerPrefs.SetInt("Item9", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item9price).ToString());
            UpdateDisplayMoney(item9price);
        }
        else if (PlayerPrefs.GetInt("Item9") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item9") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item10 and item10price.
    /// </summary>
    public void buyitem10()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item10") == 0 &&
            intTotalMoney >= item10price)
        {
            item10.SetActive(true);
            PlayerPrefs.SetInt("Item10", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item10price).ToString());
            UpdateDisplayMoney(item10price);
        }
        else if (PlayerPrefs.GetInt("Item10") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item10") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item11 and item11price.
    /// </summary>
    public void buyitem11()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item11") == 0 &&
            intTotalMoney >= item11price)
        {
            item11.SetActive(true);
            PlayerPrefs.SetInt("Item11", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item11price).ToString());
            UpdateDisplayMoney(item11price);
        }
        else if (PlayerPrefs.GetInt("Item11") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item11") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item12 and item12price.
    /// </summary>
    public void buyitem12()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item12") == 0 &&
            intTotalMoney >= item12price)
        {
            item12.SetActive(true);
            PlayerPrefs.SetInt("Item12", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item12price).ToString());
            UpdateDisplayMoney(item12price);
        }
        else if (PlayerPrefs.GetInt("Item12") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item12") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item13; a total of 1500000000 leaves 500000000, a value that still fits in
    /// an int.
    /// </summary>
    public void buyitem13()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item13") == 0 &&
            intTotalMoney >= item13price)
        {
            item13.SetActive(true);
            PlayerPrefs.SetInt("Item13", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item13price).ToString());
            UpdateDisplayMoney(item13price);
        }
        else if (PlayerPrefs.GetInt("Item13") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item13") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item14. Its price is already beyond the int range, which is why the total
    /// is parsed as a long.
    /// </summary>
    public void buyitem14()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item14") == 0 &&
            intTotalMoney >= item14price)
        {
            item14.SetActive(true);
            PlayerPrefs.SetInt("Item14", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item14price).ToString());
            UpdateDisplayMoney(item14price);
        }
        else if (PlayerPrefs.GetInt("Item14") == 0 &&
            intTotalMoney < item15price)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
            DeclineAudio.Play();
        }
        else if (PlayerPrefs.GetInt("Item14") == 1)
        {
			MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
            DeclineAudio.Play();
        }
    }
    /// <summary>
    /// Same checks using Item15. Here the second branch compares the total with this item's own
    /// price.
    /// </summary>
    public void buyitem15()
    {
        string tmp = PlayerPrefs.GetString("TotalMoney");
        // Example: a total of 9000000000001 passes and leaves "1" stored.
        long intTotalMoney = long.Parse(tmp);

        if (PlayerPrefs.GetInt("Item15") == 0 &&
            intTotalMoney >= item15price)
        {
            item15.SetActive(true);
            PlayerPrefs.SetInt("Item15", 1);
            PlayerPrefs.SetString("TotalMoney", (intTotalMoney - item15price).ToString());
            UpdateDisplayMoney(item15price);
        }
        else if (PlayerPrefs.GetInt("Item15") == 0 &&
            intTotalMoney < item15price)
        {
		MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 4, Color.red));
        DeclineAudio.Play();
        }
        
        else if (PlayerPrefs.GetInt("Item15") == 1)
        {
		MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Owened!", 4, Color.blue));
        DeclineAudio.Play();
        }
    }

    /// <summary>
    /// Searches TopCanvas on each call, writes the saved total into every active Text named
    /// TotalMoney, and for each such Text starts the red "-price" message and plays the credit
    /// sound.
    /// </summary>
    void UpdateDisplayMoney(long ItemPrice){
            //We are retrieving the Top UI canvas and its component to update it
            var tmpcanvas = GameObject.Find("TopCanvas");
            // This overload skips inactive children, so a hidden TotalMoney label is not updated.
            textValue = tmpcanvas.GetComponentsInChildren<Text>();
            for (int i = 0; i < textValue.Length; i++)
            {
                //Updating the player amount of coin
                if (textValue[i].name == "TotalMoney") {
                    // Reads the value the calling buy method has just saved.
                    textValue[i].text = PlayerPrefs.GetString("TotalMoney");
					// If no child has the name TotalMoney, the purchase still stands, but no label
					// update, message or sound follows.
					MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("-" + ItemPrice.ToString(), 9, Color.red));
                    CreditAudio.Play();
                }
            }

            // CoinCouting consumes this flag while it is counting, and drops it when nothing is
            // counting.
            CoinCouting.DisableMoneyFalling = true;
    }
}
