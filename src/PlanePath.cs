/*
 * Waypoint trigger for the object named plane1. It sends the plane's NavMeshAgent on to nextDes,
 * and at the last waypoint fires StopMove on this waypoint's own Animator.
 */
using UnityEngine;
using UnityEngine.AI;

public class PlanePath : MonoBehaviour
{
    public GameObject nextDes;
    Animator anim;

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "plane1")
        {
            if (nextDes != null)
                other.gameObject.GetComponent<NavMeshAgent>().SetDestination(nextDes.transform.position);
            if (nextDes == null)
            {
                //stop
                anim = GetComponent<Animator>();
                anim.SetTrigger("StopMove");
            }
        }
    }

}
