using UnityEngine;
using UnityEngine.UI;


public class ScoreManager : MonoBehaviour
{
    /// <summary>
    /// Being static, it can be changed from anywhere without a reference, and Awake zeroes it each
    /// time this object loads.
    /// </summary>
    public static int score;        // The player's score.


    Text text;                      // Reference to the Text component.


    void Awake ()
    {
        // Set up the reference.
        text = GetComponent <Text> ();

        // Reset the score.
        score = 0;
    }


    void Update ()
    {
        // Set the displayed text to be the word "Score" followed by the score value.
        text.text = "Score: " + score;
    }
}
