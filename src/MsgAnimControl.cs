/*
 * Same drift-and-fade behaviour for the total-won label. Here the fields are cached in Start
 * instead of Awake, and the reset position comes from Text_TotalWon_Org_Loc. ShowTotalWonText must
 * be started as a coroutine after Start has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MsgAnimControl : MonoBehaviour
{
    Text TextTotalWon;
    GameObject TextTotalWonOrgLoc;
    private bool MoveTextFlag;
    public Vector3 direction;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        TextTotalWon = GetComponent<Text>();
        TextTotalWonOrgLoc = GameObject.Find("Text_TotalWon_Org_Loc");        
    }

    // Update is called once per frame
    void Update()
    {
        if (MoveTextFlag)
        {
            float moveDistance = speed * Time.deltaTime;
            // Translate moves in the label's local space by default. At speed 50 and 60 frames per
            // second, each frame moves it about 0.83 units along direction.
            TextTotalWon.transform.Translate(direction * moveDistance);
        }
    }
    public IEnumerator ShowTotalWonText(string msg,int period,Color color)
    {
        TextTotalWon.text = msg;
        TextTotalWon.color = color;
        MoveTextFlag = true;
        // The fade lasts as long as the wait below, so the text reaches zero alpha just as it is
        // moved back and cleared.
        TextTotalWon.CrossFadeAlpha(0.0f, period, false);
        yield return new WaitForSeconds(period);
        MoveTextFlag = false;
        TextTotalWon.transform.position = TextTotalWonOrgLoc.transform.position;
        TextTotalWon.text = string.Empty;
        TextTotalWon.CrossFadeAlpha(1, 0, false);
    }
}
