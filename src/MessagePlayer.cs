/*
 * Shows a message that drifts and fades, then resets it. Awake caches the Text on this object and
 * the PlayerMessage_Org_Loc marker. ShowPlayerText is run with StartCoroutine: it sets the text
 * and colour and raises MoveTextFlag so Update moves the label. After period seconds it stops the
 * label, puts it back at the marker and clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessagePlayer : MonoBehaviour
{
    Text TextTotalWon;
    GameObject TextTotalWonOrgLoc;
    private bool MoveTextFlag;
    public Vector3 direction;
    public float speed;

    private void Awake()
    {
        TextTotalWon = GetComponent<Text>();
        TextTotalWonOrgLoc = GameObject.Find("PlayerMessage_Org_Loc");
    }

    void Update()
    {
        if (MoveTextFlag)
        {
            float moveDistance = speed * Time.deltaTime;
            TextTotalWon.transform.Translate(direction * moveDistance);
        }
    }

    public IEnumerator ShowPlayerText(string msg, int period, Color color)
    {
        TextTotalWon.text = msg;
        TextTotalWon.color = color;
        MoveTextFlag = true;
        TextTotalWon.CrossFadeAlpha(0.0f, period, false);
        yield return new WaitForSeconds(period);
        MoveTextFlag = false;
        TextTotalWon.transform.position = TextTotalWonOrgLoc.transform.position;
        TextTotalWon.text = string.Empty;
        // Alpha is restored instantly, with duration 0, so the next message starts fully visible.
        TextTotalWon.CrossFadeAlpha(1, 0, false);
    }
}
