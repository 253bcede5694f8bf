/*
 * Menu handlers store the chosen game in PlayerPrefs and then load its scene. LevelFinishManager
 * later reads CurGame back to restart, and PreTourEntryManager reads isTourGame.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameSelectManager : MonoBehaviour {
    

// Use this for initialization

void Start () 
{
 }


// Update is called once per frame

void Update () 
{
		
}
    /// <summary>
    /// Each SelectGameN marks a non-tour game with isTourGame 0 and stores CurGame N and GunPower N
    /// before loading "Level 0N".
    /// </summary>
    public void SelectGame1()
    {
        PlayerPrefs.SetInt("isTourGame", 0);
        PlayerPrefs.SetInt("CurGame", 1);
        PlayerPrefs.SetInt("GunPower", 1);
        Application.LoadLevel("Level 01");
    }

    public void SelectGame2()
    {
        PlayerPrefs.SetInt("isTourGame", 0);
        PlayerPrefs.SetInt("CurGame", 2);
        PlayerPrefs.SetInt("GunPower", 2);
        Application.LoadLevel("Level 02");
    }

    public void SelectGame3()
    {
        PlayerPrefs.SetInt("isTourGame", 0);
        PlayerPrefs.SetInt("CurGame", 3);
        PlayerPrefs.SetInt("GunPower", 3);
        Application.LoadLevel("Level 03");
    }

    public void SelectGame4()
    {
        PlayerPrefs.SetInt("isTourGame", 0);
        PlayerPrefs.SetInt("CurGame", 4);
        PlayerPrefs.SetInt("GunPower", 4);
        Application.LoadLevel("Level 04");
    }

    public void SelectGame5()
    {
        PlayerPrefs.SetInt("isTourGame", 0);
        PlayerPrefs.SetInt("CurGame", 5);
        PlayerPrefs.SetInt("GunPower", 5);
        Application.LoadLevel("Level 05");
    }

    public void SelectGame6()
    {
        PlayerPrefs.SetInt("isTourGame", 0);
        PlayerPrefs.SetInt("CurGame", 6);
        // Game 6 keeps GunPower at 5 instead of following its game number.
        PlayerPrefs.SetInt("GunPower", 5);
        Application.LoadLevel("Level 06");
    }

    /// <summary>
    /// SelectShop and SelectGame only switch scenes and leave the stored keys unchanged.
    /// </summary>
    public void SelectShop()
    {
       
        Application.LoadLevel("Shop");
    }

    public void SelectGame()
    {
       
        Application.LoadLevel("SelectGame");
    }
}
