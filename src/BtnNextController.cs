using UnityEngine;

public class BtnNextController : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Passes the current bet mode on through "IsReload" so that the next screen can reload for it.
	/// </summary>
	public void BtnNextRefresh() {
		if(PlayerPrefs.GetInt("BetMode")==0) {
			PlayerPrefs.SetInt("IsReload",0);
		}
		else {
			PlayerPrefs.SetInt("IsReload",1);
		}
	}
}
