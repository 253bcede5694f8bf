/*
 * Waypoint trigger: an entering object named "Player" has its NavMeshAgent sent on to nextDes.
 * Both nextDes and that agent must exist, or this throws.
 */
using UnityEngine; 

public class WalkPath : MonoBehaviour
{
    public GameObject nextDes;

    void OnTriggerEnter(Collider other)
    {

        if (other.name == "Player")
        {
            other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination
                (nextDes.transform.position);
        }

    }






}
