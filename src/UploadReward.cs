/*
 * Shows a coin when PlayerPrefs holds a nonzero "PendingUploadCoin". Each frame, Update parses
 * that string as a long. A nonzero amount activates Coin and writes "0" back, so the next frame
 * does not trigger it again. It then starts a coroutine that hides Coin after a delay picked by
 * matching the amount against Prize1, Prize2 or Prize3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UploadReward : MonoBehaviour
{
    public GameObject Coin;

    private long PendingReward;

    private string sPendingReward;


    /// <summary>
    /// Amounts that can be edited in the Inspector. StopCoinFly compares the pending amount against
    /// them: 1000 keeps the coin for 1.8 s, 10 for 1.2 s and 3 for 0.5 s.
    /// </summary>
    public int Prize1 = 1000;
    public int Prize2 = 10;
    public int Prize3 = 3;
    
    


    void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {








    }

    // Update is called once per frame
    void Update()
    {
        sPendingReward = PlayerPrefs.GetString("PendingUploadCoin", "0");
        // long.Parse throws when the stored string is not a whole number, which ends that frame's
        // Update.
        PendingReward = long.Parse(sPendingReward);






        if (PendingReward != 0)
        {
            Coin.SetActive(true);

            PlayerPrefs.SetString("PendingUploadCoin", "0");
            StartCoroutine(StopCoinFly());

            


        }
    }

    IEnumerator StopCoinFly()
    {

        // An amount that matches no prize, for example 50, yields no wait, so Coin is hidden right
        // away inside the StartCoroutine call.
        if (PendingReward == Prize1)
        {
            yield return new WaitForSeconds(1.8f);
        }
        else if (PendingReward == Prize2)
        {
            yield return new WaitForSeconds(1.2f);
        }
        else if (PendingReward == Prize3)
        {
            yield return new WaitForSeconds(0.5f);
        }


        Coin.SetActive(false);

        PendingReward = 0;



    }


}
