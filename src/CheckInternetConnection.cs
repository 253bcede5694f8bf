/*
 * Tests connectivity once at start by requesting a web page with the legacy WWW class; if the
 * request reports an error it enables LostInternetCanvas, and success changes nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckInternetConnection : MonoBehaviour
{

    // Use this for initialization
    public IEnumerator Start()
    {
        WWWForm form = new WWWForm();
        WWW download = new WWW("http://google.com");
        yield return download;
        if (!string.IsNullOrEmpty(download.error))
        {
            Canvas InternetLost = GameObject.Find("LostInternetCanvas").GetComponent<Canvas>();
            InternetLost.enabled = true;
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
