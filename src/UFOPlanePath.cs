/*
 * Waypoint trigger. When an object named "UFOPlane" enters, its NavMeshAgent is sent on to
 * nextDes. At a waypoint with no nextDes, this object's Animator receives the "StopMove" trigger
 * instead.
 */
using UnityEngine;

public class UFOPlanePath :  MonoBehaviour
{
    public GameObject nextDes; 

    Animator anim; 

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "UFOPlane")
        {
            if (nextDes != null)
            {
                other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination
                    (nextDes.transform.position);
            }

            if(nextDes == null)
            {
                // The Animator is looked up on every final arrival, so this waypoint object must
                // have one.
                anim = GetComponent<Animator>();
                anim.SetTrigger("StopMove"); 
            }
        }
    }
    
        
    
}
