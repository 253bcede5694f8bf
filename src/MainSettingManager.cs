/*
 * Backs a settings and pause canvas. Its buttons restart Level 01, go to game selection, toggle
 * the canvas, toggle time and quit, and the app's pause state pauses or resumes the audio on
 * gMainAudio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainSettingManager : MonoBehaviour {

    private Canvas canvas;
    private bool IsAppPaused;


    private AudioSource MainAudio;
    public GameObject gMainAudio;
    
    void Start()
    {

        MainAudio = gMainAudio.GetComponent<AudioSource>();

        canvas = GetComponent<Canvas>();
    }

    public void Restart()
    {

        
        Application.LoadLevel("Level 01");
    }

    public void SelectGame()
    {
        CloseWindow();

        Application.LoadLevel("SelectGame");
    }

    void Update()
    {

    }
	

    public void CloseWindow()
    {
        // This is a toggle, so the two calls from OnApplicationPause, one on pause and one on
        // resume, return the canvas to its earlier visibility.
        canvas.enabled = !canvas.enabled;
    }

    public void Pause()
    {
        // Switches between stopped and normal speed; any timeScale other than 0, such as 0.5,
        // becomes 0.
        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
    }


    public void Quit()
    {
        Application.Quit();
    }

    void OnApplicationPause(bool pauseState)
    {
        IsAppPaused = pauseState;

        if (IsAppPaused) // Application enters into the pause mode
        {
            MainAudio.Pause();
            CloseWindow();
        }
        else
        {
            // UnPause carries on where the clip was paused.
            MainAudio.UnPause();
            CloseWindow();
        }

        
    }
}
