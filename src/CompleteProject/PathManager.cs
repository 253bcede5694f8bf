/*
 * Acts as a waypoint: when the object named exactly Enemy_Tank1 enters this trigger, its
 * NavMeshAgent is sent on to nextDes.
 */
using UnityEngine;

namespace CompleteProject
{
    public class PathManager : MonoBehaviour 
    {

        public GameObject nextDes;

        void OnTriggerEnter (Collider other)
        {

            if (other.name == "Enemy_Tank1")
            {

                other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(nextDes.transform.position);
            }


        }
    }

}
