using UnityEngine;
using UnityEngine.AI;

public class ItemMovePath : MonoBehaviour
{
    public GameObject nextDes;
    Animator anim;
    void OnTriggerEnter(Collider other)
    {

        // Only objects tagged ItemMove react. The agent is sent on to nextDes, and at the last
        // waypoint its Animator is stopped.
        if (other.gameObject.tag == "ItemMove")
        {

            if (nextDes == null)
            {
                //stop
                anim = other.gameObject.GetComponent<Animator>();
                anim.enabled = false;
            }
            else
                other.gameObject.GetComponent<NavMeshAgent>().SetDestination(nextDes.transform.position);
        }
    }


}
