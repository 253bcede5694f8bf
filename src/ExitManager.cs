using UnityEngine;
using UnityEngine.UI;

public class ExitManager : MonoBehaviour
{
	private Canvas canvas;


	// Use this for initialization
	void Start () 
	{
		canvas = this.GetComponent<Canvas> ();
	}
	
	// Update is called once per frame
	void Update
	()
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{


		}
	}

	/// <summary>
	/// Application.Quit has no effect in the Unity Editor; it closes only a built player.
	/// </summary>
	public void Quit() {
		Application.Quit();
	}




}
