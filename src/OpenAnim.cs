using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class OpenAnim : MonoBehaviour
{
     public GameObject OpenSlide;
     Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        // OpenSlide needs an Animator. stopAnim must not be called before Start has run.
        anim = OpenSlide.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void stopAnim()
    {
        anim.enabled = false;
             Debug.Log("aaaaaaaaaaaaaaaaaaaaaa");
    }
}
