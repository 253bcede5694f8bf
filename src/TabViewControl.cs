/*
 * Switches among five tabs (scratch, tap, two roller betting views and the shop) by showing one
 * panel and hiding the others. Each button handler saves its tab number to PlayerPrefs under
 * "Tabposition" and sets "BetMode": 1 for the standard roller view, 0 for the 4D roller view and
 * -1 for every other tab. While "IsDrawing" is 1, the two roller tabs do not switch panels.
 * Instead they reload the "main" scene and record in "IsReload" which roller view was last active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TabViewControl : MonoBehaviour {

	public GameObject ScratchCanvas;

	public GameObject Tapcanvas;

	public GameObject RollerSpinner;

	public GameObject RollerCanvas;

	public GameObject ShopCanvas;

	private AudioSource MainMusicAudio;

	public GameObject ObjectMainMusicAudio;

	private AudioSource DrawMusicAudio;

	public GameObject ObjectDrawMusicAudio;




	// Use this for initialization
	void Start () {

		// Caches the AudioSource of each assigned music object; both objects must be set in the
		// Inspector, or this throws.
		MainMusicAudio = ObjectMainMusicAudio.GetComponent<AudioSource>();
		DrawMusicAudio = ObjectDrawMusicAudio.GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Shows only the scratch panel. The roller canvas is hidden by disabling its Canvas component,
	/// so its GameObject stays active.
	/// </summary>
	public void TabBtn1(){
		PlayerPrefs.SetInt ("Tabposition", 1);

		ScratchCanvas.SetActive (true);

		RollerSpinner.SetActive (false);
		RollerCanvas.GetComponent<Canvas>().enabled = false;
		ShopCanvas.SetActive (false);

		Tapcanvas.SetActive (false);

		// BetMode -1 means no roller bet view is showing; TabBtn3 and TabBtn4 read it to choose
		// IsReload.
		PlayerPrefs.SetInt ("BetMode", -1);
	}

	/// <summary>
	/// Works the same way as TabBtn1, except that the tap panel is the one left active.
	/// </summary>
	public void TabBtn2(){
		PlayerPrefs.SetInt ("Tabposition", 2);

		ScratchCanvas.SetActive (false);

		RollerSpinner.SetActive (false);
		RollerCanvas.GetComponent<Canvas>().enabled = false;
		ShopCanvas.SetActive (false);

		Tapcanvas.SetActive (true);

		PlayerPrefs.SetInt ("BetMode", -1);
	}

	public void TabBtn3(){
		PlayerPrefs.SetInt ("Tabposition", 3);

		// GetInt returns 0 for a missing key, so if "IsDrawing" was never stored, the tab switches
		// in place.
		if (PlayerPrefs.GetInt ("IsDrawing") == 1) {

			// IsReload becomes 0 only when the 4D view (BetMode 0) was active; any other mode,
			// including -1, gives 1.
			if (PlayerPrefs.GetInt ("BetMode") == 0) {
				PlayerPrefs.SetInt ("IsReload", 0);
			} 
			else {
				PlayerPrefs.SetInt ("IsReload", 1);
			}

			    // LoadScene completes only after the current frame, so the next line still runs
			    // and clears IsDrawing before the reload.
			    SceneManager.LoadScene ("main");

				PlayerPrefs.SetInt ("IsDrawing", 0);

		}

		else {

			ScratchCanvas.SetActive (false);

			RollerSpinner.SetActive (true);
			RollerCanvas.GetComponent<Canvas>().enabled = true;
			ShopCanvas.SetActive (false);
			Tapcanvas.SetActive (false);

			// Find looks up children by name and returns null when one is missing, which would
			// throw here. This branch shows the standard list and board and hides the 4D pair.
			RollerCanvas.transform.Find ("BetListScrollView").gameObject.SetActive (true);
			RollerCanvas.transform.Find ("BetBoard").gameObject.SetActive (true);
			RollerCanvas.transform.Find ("BetListScrollView4D").gameObject.SetActive (false);
			RollerCanvas.transform.Find ("BetBoard4D").gameObject.SetActive (false);
			PlayerPrefs.SetInt ("BetMode", 1);

		}
	}

	/// <summary>
	/// Mirrors TabBtn3 but shows the 4D pair and stores BetMode 0, which the drawing branch later
	/// maps to IsReload 0.
	/// </summary>
	public void TabBtn4(){
		PlayerPrefs.SetInt ("Tabposition", 4);

		if (PlayerPrefs.GetInt ("IsDrawing") == 1) {

			if (PlayerPrefs.GetInt ("BetMode") == 0) {
				PlayerPrefs.SetInt ("IsReload", 0);
			} 
			else {
				PlayerPrefs.SetInt ("IsReload", 1);
			}

			SceneManager.LoadScene ("main");

			PlayerPrefs.SetInt ("IsDrawing", 0);
		}

		else {

			ScratchCanvas.SetActive (false);

			RollerSpinner.SetActive (true);
			RollerCanvas.GetComponent<Canvas>().enabled = true;
			ShopCanvas.SetActive (false);
			Tapcanvas.SetActive (false);

			RollerCanvas.transform.Find ("BetListScrollView").gameObject.SetActive (false);
			RollerCanvas.transform.Find ("BetBoard").gameObject.SetActive (false);
			RollerCanvas.transform.Find ("BetListScrollView4D").gameObject.SetActive (true);
			RollerCanvas.transform.Find ("BetBoard4D").gameObject.SetActive (true);
			PlayerPrefs.SetInt ("BetMode", 0);

		}
	}

    /// <summary>
    /// Shows only the shop panel and resets BetMode to -1, as the scratch and tap tabs do.
    /// </summary>
    public void TabBtn5(){
		PlayerPrefs.SetInt ("Tabposition", 5);

		ScratchCanvas.SetActive (false);

		RollerSpinner.SetActive (false);
		RollerCanvas.GetComponent<Canvas>().enabled = false;
		ShopCanvas.SetActive (true);

		Tapcanvas.SetActive (false);

		PlayerPrefs.SetInt ("BetMode", -1);
	}
}
