using UnityEngine;
using UnityEngine.AI;


public class EnemyMovement : MonoBehaviour
{
    Transform player;               // Reference to the player's position.
    NavMeshAgent nav;               // Reference to the nav mesh agent.


    /// <summary>
    /// An object tagged Player must already exist at Awake, because its transform is read
    /// immediately.
    /// </summary>
    void Awake ()
    {
        // Set up the references.
        player = GameObject.FindGameObjectWithTag ("Player").transform;
        nav = GetComponent <NavMeshAgent> ();
    }


    /// <summary>
    /// Recomputing the path every frame keeps the agent following a moving player.
    /// </summary>
    void Update ()
    {
        // Set the destination of the nav mesh agent to the player.
        nav.SetDestination (player.position);
    }
}
