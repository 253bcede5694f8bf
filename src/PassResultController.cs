/*
 * Shows and hides canvases by flipping their enabled flags instead of activating objects.
 * ShowPassResult flips only the PassResultTable canvas, while ClosePassResult flips both that
 * canvas and the JackportCanvas one. So calling Show and then Close hides the table again and
 * inverts the jackpot canvas. Each referenced object needs a Canvas component.
 */
using UnityEngine;


public class PassResultController : MonoBehaviour
{

    public GameObject PassResultTable;
    public GameObject CurResultTable;
    public GameObject JackportCanvas;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void ShowPassResult()
     {
        Canvas jackpotCanvas = JackportCanvas.GetComponent<Canvas>();
        Canvas rollCanvas = PassResultTable.GetComponent<Canvas>();
        Canvas rollResCanvas = CurResultTable.GetComponent<Canvas>();
        rollCanvas.enabled = !rollCanvas.enabled;
     }

    public void ClosePassResult()
    {
        //關閉主界面
        Canvas jackpotCanvas = JackportCanvas.GetComponent<Canvas>();
        Canvas rollCanvas = PassResultTable.GetComponent<Canvas>();
        Canvas rollResCanvas = CurResultTable.GetComponent<Canvas>();
        jackpotCanvas.enabled = !jackpotCanvas.enabled;
        rollCanvas.enabled = !rollCanvas.enabled;
    }
}
