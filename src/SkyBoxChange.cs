using UnityEngine;
using UnityEngine.UI;

public class SkyBoxChange : MonoBehaviour {

    public Material skybox2;
    // Use this for initialization
    void Start () {
        // Replaces the scene skybox once, when this component starts.
        RenderSettings.skybox = skybox2;

    }
	
	// Update is called once per frame
	void Update () {
     
    }
}
