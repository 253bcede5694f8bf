using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class LeaderbroadController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    
    public void ShowLeaderbroad()
    {
        // Opens the leaderboard UI of whatever Social platform is active.
        Social.ShowLeaderboardUI();
    }

}
