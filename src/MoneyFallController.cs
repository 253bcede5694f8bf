using UnityEngine;

public class MoneyFallController : MonoBehaviour
{
    public Transform Money;
    private int lastMillisecond;
    public Transform _ejectorTransform;
    public float _ejectorForce = 100.0f;
    public float _ejectorTorque = 100.0f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    //每帧刷新
    void FixedUpdate()
    {
        // FixedUpdate runs once per physics step, so spawning is tied to the fixed timestep.
        CurrentTime();
    }

    void CurrentTime()
    {
        System.DateTime currentTime = System.DateTime.Now;
        // The field lastMillisecond holds the millisecond reading from the last spawn, so a coin
        // spawns whenever the millisecond reading changes between steps.
        int myMillisecond = currentTime.Millisecond;
        if (lastMillisecond != myMillisecond)
        {
            lastMillisecond = myMillisecond;
            GenerateMoney();
        }
    }

    void GenerateMoney(  )
    {
                  // Nothing spawns until both the prefab and the ejector are assigned.
                  if (Money != null && Money.gameObject != null && _ejectorTransform != null) //喷射器存在  
            {
                GameObject obj = GameObject.Instantiate(Money.gameObject, _ejectorTransform.position, _ejectorTransform.rotation); //复制预设体  
                   
                 // A copy without a Rigidbody still spawns, but it gets no push.
                 Rigidbody rigbody = obj.GetComponent<Rigidbody>(); //获得刚体组件  
                if (rigbody != null) //刚体存在  
                {
                    // The push is in the copy's local space, which starts at the ejector's
                    // rotation. X and Y each fall within ±10% of _ejectorForce, and Z between 50%
                    // and 100% of it. With 100, that gives X and Y in [-10, 10] and Z in [50,
                    // 100].
                    rigbody.AddRelativeForce(new Vector3(Random.Range(-_ejectorForce, _ejectorForce) * 0.1f, Random.Range(-_ejectorForce, _ejectorForce) * 0.1f,                         Random.Range(_ejectorForce * 0.5f, _ejectorForce)));   //给予力（增加物体的控制）  
                     // A random world-space spin, each axis within ±_ejectorTorque.
                     rigbody.AddTorque(new Vector3(Random.Range(-_ejectorTorque, _ejectorTorque), Random.Range(-_ejectorTorque, _ejectorTorque), Random.Range(-_ejectorTorque, _ejectorTorque)));    //给予力  
                } 
             }
    }

}
