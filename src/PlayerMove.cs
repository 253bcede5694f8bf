using UnityEngine;
using UnityEngine.AI;

public class PlayerMove : MonoBehaviour
{
    NavMeshAgent nav;
    Animator anim;
    Vector3 firstloc = new Vector3(8, 1.1f, 19);
    // Start is called before the first frame update
    void Awake()
    {
        nav = GetComponent<NavMeshAgent>();
        // SetDestination in Awake needs the agent already placed on a NavMesh. The first target is
        // fixed at (8, 1.1, 19).
        nav.SetDestination(firstloc);//第一次设置目标点
        anim = GetComponent<Animator>();
    }
    void Start()
    {
        // The animator plays at double speed.
        anim.speed = 2;
    }
    // Update is called once per frame
    void Update()
    {
        
      
    }

}
