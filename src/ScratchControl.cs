/*
 * Runs a scratch card driven by repeated presses of one button. Each press shows a brief brush
 * swing and hides the first enabled cover image among scratch0 to scratch5, in hierarchy order.
 * Uncovering scratch0 first charges 3 coins and re-rolls the three LuckyImg sprites, counting
 * LuckySprint5 picks in GoldSprit. The press after scratch5 is hidden pays out according to that
 * count and re-enables every cover for the next card. The balance lives as a string in PlayerPrefs
 * under TotalMoney and is mirrored to the TotalMoney label under TopCanvas.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class ScratchControl : MonoBehaviour {


    Canvas MainCanvas;
    bool IsFinalScratch = false;
   

    private bool SwingBrushFlag = false;
    public GameObject brusher;
    public float turnSpeed = 100.0f;

    public float SwingSpeed = 20.0f;
    public float maxRotation = 30.0f;

    Vector3 brusherOriginalLocation;
    Image IBrusher;
    Color CBrusher;
    public float BrusherMoveSpeed = 60.0f;
    
    public Image LuckyImg1;
    public Image LuckyImg2;
    public Image LuckyImg3;


    public Sprite LuckySprint1;
    public Sprite LuckySprint2;
    public Sprite LuckySprint3;
    public Sprite LuckySprint4;
    public Sprite LuckySprint5;

    Text[] textValue;

    long TotalMoney = 0;
    string sTotalMoney;

    MsgAnimControl MsgAnim;

    AudioSource CreditAudio;
    public GameObject ObjectCreditAudio;


    AudioSource DeclineAudio;
    public GameObject ObjectDeclineAudio;

    public long Prize1 = 1000;
    public long Prize2 = 10;
    public long Prize3 = 3;

    int GoldSprit = 0;

    int maxBetForVideo = 100;
    int nCountForVideo = 0;

    static Action<bool> rv;

    // Use this for initialization
    void Start() {
        MsgAnim = GameObject.Find("Text_TotalWon").GetComponent<MsgAnimControl>();

        CreditAudio = ObjectCreditAudio.GetComponent<AudioSource>();
        DeclineAudio = ObjectDeclineAudio.GetComponent<AudioSource>();

        MainCanvas = GetComponent<Canvas>();

        Image[] SelectScreen = MainCanvas.GetComponentsInChildren<Image>();

        // Saved once so each new card can put the brush back where it started.
        brusherOriginalLocation = brusher.transform.position;

        IBrusher = brusher.GetComponent<Image>();

        CBrusher = IBrusher.color;



    }

    // Update is called once per frame
    void Update() {


        // With maxRotation 30 and SwingSpeed 20 the brush rocks between -30 and +30 degrees, one
        // full swing about every 0.31 seconds (2π / 20). When the flag drops, it keeps its last
        // angle but is already invisible.
        if (SwingBrushFlag == true) {
            brusher.transform.rotation = Quaternion.Euler(0.0f, 0.0f, maxRotation * Mathf.Sin(Time.time * SwingSpeed));
        }


    }

    public void ScrtacBtnClick() {
        // The guard stops repeated presses within the half-second swing from stacking coroutines,
        // though each press still uncovers a cover.
        if (SwingBrushFlag == false) {
            SwingBrushFlag = true;

            CBrusher.a = 1.0f;
            IBrusher.color = CBrusher;

            StartCoroutine(SwingBrush());
        }


        Image[] SelectScreen = MainCanvas.GetComponentsInChildren<Image>();
        
        for (int i = 0; i < SelectScreen.Length; ++i) {
            

            // A new card starts only on scratch0, and only after the charge succeeds. With a
            // balance of 2, DeductMoney returns 0, the loop breaks and scratch0 stays covered.
            if (SelectScreen[i].name == "scratch0" && SelectScreen[i].enabled == true) {

                int getDeductRes = DeductMoney(3);
                if(getDeductRes == 0) { break; }
                SelectScreen[i].enabled = false;

                IsFinalScratch = false;
                brusher.transform.position = brusherOriginalLocation;

                // Each of the three images rolls independently, and GoldSprit rises once per
                // LuckySprint5 pick, so it ends between 0 and 3.
                for (int j = 0; j < SelectScreen.Length; ++j) {
                    if (SelectScreen[j].name == "LuckyImg1") {
                        SelectScreen[j].sprite = RandomPickImg();
                        
                    }
                    else if (SelectScreen[j].name == "LuckyImg2") {
                        SelectScreen[j].sprite = RandomPickImg();
                        
                    }

                    else if (SelectScreen[j].name == "LuckyImg3") {
                        SelectScreen[j].sprite = RandomPickImg();
                        
                    }
                }

                break;
            }
            else if (SelectScreen[i].name == "scratch1" && SelectScreen[i].enabled == true) {
                SelectScreen[i].enabled = false;
                break;
            }
            else if (SelectScreen[i].name == "scratch2" && SelectScreen[i].enabled == true) {
                SelectScreen[i].enabled = false;
                break;
            }
            else if (SelectScreen[i].name == "scratch3" && SelectScreen[i].enabled == true) {
                SelectScreen[i].enabled = false;
                break;
            }
            else if (SelectScreen[i].name == "scratch4" && SelectScreen[i].enabled == true) {
                SelectScreen[i].enabled = false;
                break;

            }
            else if (SelectScreen[i].name == "scratch5" && SelectScreen[i].enabled == true) {
                SelectScreen[i].enabled = false;
                break;

            }
            else if (SelectScreen[i].name == "scratch5" && SelectScreen[i].enabled == false) {
                IsFinalScratch = true;
                UpdateReward();
                GoldSprit = 0;

                nCountForVideo = nCountForVideo + 1;
            

                // Every 100th finished card sets InterstitialReady, and the counter restarts at 0.
                if (nCountForVideo == maxBetForVideo) {
                    PlayerPrefs.SetInt("InterstitialReady", 1);
                    nCountForVideo = 0;

                }
            
            }




        }

        // Re-covering all six images after the payout means the next press finds scratch0 enabled
        // and charges for a new card.
        if (IsFinalScratch == true) {
            for (int i = 0; i < SelectScreen.Length; ++i) {
                if (SelectScreen[i].name == "scratch0") {
                    SelectScreen[i].enabled = true;
                }
                if (SelectScreen[i].name == "scratch1") {
                    SelectScreen[i].enabled = true;
                }

                if (SelectScreen[i].name == "scratch2") {
                    SelectScreen[i].enabled = true;
                }

                if (SelectScreen[i].name == "scratch3") {
                    SelectScreen[i].enabled = true;
                }

                if (SelectScreen[i].name == "scratch4") {
                    SelectScreen[i].enabled = true;
                }
                if (SelectScreen[i].name == "scratch5") {
                    SelectScreen[i].enabled = true;
                }


            }
        }






    }

    private IEnumerator SwingBrush() {
        yield return new WaitForSeconds(.5f);

        SwingBrushFlag = false;

        CBrusher.a = 0.0f;
        IBrusher.color = CBrusher;
    }

    Sprite RandomPickImg() {
        Sprite theImg = null;

        // Int Range excludes the upper bound, so the roll is 1 to 5, each with chance 1 in 5.
        // Three LuckySprint5 picks on one card happen about once in 125 cards.
        switch (UnityEngine.Random.Range(1, 6)) {

            case 5:
                theImg = LuckySprint5;
                GoldSprit = GoldSprit + 1;
                break;
            case 4:
                theImg = LuckySprint4;
                break;
            case 3:
                theImg = LuckySprint3;
                break;
            case 2:
                theImg = LuckySprint2;
                break;
            case 1:
                theImg = LuckySprint1;
                break;
            default:
                theImg = LuckySprint1;
                break;
        }

        return theImg;
    }

    /// <summary>
    /// Pays by GoldSprit: 1 adds Prize3, 2 adds Prize2, 3 adds Prize1, and 0 adds nothing. With the
    /// defaults, a balance of 50 with two golds becomes 60. Only two or three golds post to the
    /// leaderboard, and only three also set InterstitialReady. PendingUploadCoin is overwritten
    /// with the latest prize, not added to.
    /// </summary>
    void UpdateReward() {
        GameObject TopCanvas = GameObject.Find("TopCanvas");
        textValue = TopCanvas.GetComponentsInChildren<Text>();


        for (int i = 0; i < textValue.Length; ++i) {

            if (textValue[i].name == "TotalMoney") {
                sTotalMoney = PlayerPrefs.GetString("TotalMoney");

                // long.Parse throws if the stored TotalMoney is missing or not a whole number,
                // which ends the press at this point.
                TotalMoney = long.Parse(sTotalMoney);

                if (GoldSprit == 1) {


                    PlayerPrefs.SetString("PendingUploadCoin", Prize3.ToString());
                    PlayerPrefs.SetString("TotalMoney", (TotalMoney + Prize3).ToString());

                    textValue[i].text = (TotalMoney + Prize3).ToString();

                    MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("+" + Prize3.ToString() + "", 1, Color.yellow));
                    CreditAudio.Play();
                }
                else if (GoldSprit == 2) {


                    PlayerPrefs.SetString("PendingUploadCoin", Prize2.ToString());

                    PlayerPrefs.SetString("TotalMoney", (TotalMoney + Prize2).ToString());
                    PostScoreToLeaderboard(TotalMoney + Prize2);

                    textValue[i].text = (TotalMoney + Prize2).ToString();

                    MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("+" + Prize2.ToString() + "", 1, Color.yellow));
                    CreditAudio.Play();
                }
                else if (GoldSprit == 3) {

                    PlayerPrefs.SetString("PendingUploadCoin", Prize1.ToString());

                    PlayerPrefs.SetString("TotalMoney", (TotalMoney + Prize1).ToString());
                    PostScoreToLeaderboard(TotalMoney + Prize1);

                    textValue[i].text = (TotalMoney + Prize1).ToString();

                    MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("+" + Prize1.ToString() + "", 1, Color.yellow));
                    CreditAudio.Play();

                    PlayerPrefs.SetInt("InterstitialReady", 1);
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 only when the balance is too small. It returns 1 after a successful charge, and
    /// also when no TotalMoney label is found, in which case nothing is charged.
    /// </summary>
    int DeductMoney(long DeductAmout) {

        GameObject TopCanvas = GameObject.Find("TopCanvas");
        textValue = TopCanvas.GetComponentsInChildren<Text>();


        for (int i = 0; i < textValue.Length; ++i) {

            if (textValue[i].name == "TotalMoney") {
                sTotalMoney = PlayerPrefs.GetString("TotalMoney");

                TotalMoney = long.Parse(sTotalMoney);

                if (TotalMoney >= DeductAmout) {

                    PlayerPrefs.SetString("TotalMoney", (TotalMoney - DeductAmout).ToString());

                    textValue[i].text = (TotalMoney - DeductAmout).ToString();


                    MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("-" + DeductAmout.ToString(), 1, Color.red));

                    // Sets a static flag on CoinCouting after every successful charge.
                    CoinCouting.DisableMoneyFalling = true;

                    CreditAudio.Play();

                }
                else {

                    MsgAnim.StartCoroutine(MsgAnim.ShowTotalWonText("Not Enough Coin!", 1, Color.red));
                    DeclineAudio.Play();

                    return 0;
                }
            }

        }

        return 1;

    }

    
    /// <summary>
    /// The callback ignores the result, so a failed report is not retried or shown; the parameter
    /// hides the field of the same name.
    /// </summary>
    void PostScoreToLeaderboard(long TotalMoney) {
        Social.ReportScore(TotalMoney, "LEADERBOARD_ID_PLACEHOLDER", (bool success) => {
        });
    }
}
