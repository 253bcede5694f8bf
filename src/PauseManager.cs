/*
 * The Canvas on this object works as a toggled window. Escape, OpenWindow and CloseWindow all
 * invert its enabled flag, so each of them can open or close it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour
{
    Canvas canvas;
    bool IsAppPaused;
    AudioSource MainAudio;
    GameObject gMainAudio;

    // Start is called before the first frame update
    void Start()
    {
        canvas = GetComponent<Canvas>();
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            canvas.enabled = !canvas.enabled;
        }
    }

    public void OpenWindow()
    {
        canvas.enabled = !canvas.enabled;
    }

    public void CloseWindow()
    {
        canvas.enabled = !canvas.enabled;
    }

    public void Pause()
    {
        // Any scale other than 0, such as 0.5, becomes 0 here, and 0 becomes 1.
        Time.timeScale = (Time.timeScale == 0) ? 1 : 0;
    }

    public void Quit()
    {
        Application.Quit();
    }

    void OnApplicationPause(bool pauseState)
    {
        // Records the application's current pause state.
        IsAppPaused = pauseState;
    }
}
