using UnityEngine;
using UnityEngine.UI;

public class CoinCouting : MonoBehaviour
{
    private float fTime;

    public GameObject MoneyFailing;
    private Text CreditText;
    public static bool DisableMoneyFalling = false;
    // Use this for initialization
    void Start()
    {
        CreditText = GetComponent<Text>();
    }

    /// <summary>
    /// Animates the credit text from nTmpMoney up to nCurMoney + TotalWon, adding nCountStep each
    /// physics step.
    /// </summary>
    void FixedUpdate()
    {
        // A purchase made during a count-up stops the count without writing nTmpMoney, so the
        // total shown after the purchase stays on screen. The flag is cleared here once it has
        // been used, or at once when nothing is counting.
        if (DisableMoneyFalling == true & SpinningManager.ShowCoinCounting == true)
        {
            SpinningManager.ShowCoinCounting = false;
            MoneyFailing.SetActive(false);
            DisableMoneyFalling = false;
        }
        else if (SpinningManager.ShowCoinCounting == true)
        {
            fTime += Time.deltaTime;
            SpinningManager.nTmpMoney += SpinningManager.nCountStep;
            CreditText.text = SpinningManager.nTmpMoney.ToString();
            // When the count reaches or passes the target it stops on the target. For example,
            // with a start of 1000, a win of 250 and a step of 100, the display shows 1100, 1200
            // and then 1250.
            if (SpinningManager.nTmpMoney >= SpinningManager.nCurMoney + SpinningManager.TotalWon)
            {
                CreditText.text = (SpinningManager.nCurMoney + SpinningManager.TotalWon).ToString();
                SpinningManager.ShowCoinCounting = false;
                MoneyFailing.SetActive(false);
            }
        }
        else
        {
            DisableMoneyFalling = false;
        }
   }
}
