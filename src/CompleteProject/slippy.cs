/*
 * Sets this object's collider friction to zero in two cases: a collider named exactly "Player"
 * enters the trigger, or a collider tagged "Plane" leaves it. FixedUpdate does nothing.
 */
using UnityEngine;

namespace CompleteProject
{
    public class slippy : MonoBehaviour
    {



        void FixedUpdate()
        {















        }

        void OnTriggerEnter(Collider other)
        {
            if (other.name == "Player")
            {
                Debug.Log("AAAAAAAAAAAAAAA");


                // Collider.material gives back this collider's own copy of the physics material,
                // so other objects that share the asset keep their friction.
                GetComponent<Collider>().material.dynamicFriction = 0;


            }
        }
        void OnTriggerExit(Collider other)  //退出
        {

                if (other.gameObject.tag == "Plane")
                {
                    GetComponent<Collider>().material.dynamicFriction = 0;
                }

        }



    }
}
