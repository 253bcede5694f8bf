/*
 * Three seconds after start, it fades the Text on this object to transparent over one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MessageManager : MonoBehaviour
{
	
	void Start ()
    {
        StartCoroutine(TextFadingOut());
	}


    IEnumerator TextFadingOut()
    {
        yield return new WaitForSeconds(3);
        GetComponent <Text> ().CrossFadeAlpha (0, 1, false);

    }
    
}
