/*
 * Trigger waypoint for objects named car1 or car2: it sends the car's NavMeshAgent on to nextDes,
 * or, when nextDes is unset, fires this object's own StopMove animator trigger.
 */
using UnityEngine;

public class CarPath : MonoBehaviour
{

    public GameObject nextDes;
    private Animator anim;

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "car1" || other.name == "car2")
        {
            if (nextDes != null)
            {
                other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(nextDes.transform.position);
            }

            if (nextDes == null)
            {
                anim = GetComponent<Animator>();
                anim.SetTrigger("StopMove");
            }
        }
    }
}
