/*
 * Each frame it checks the assigned PlayerHealth, and while currentHealth is zero or less it fires
 * the GameOver trigger on the Animator of this same object.
 */
namespace CompleteProject
{
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    public class GameOverManager : MonoBehaviour
    {
        public PlayerHealth playerHealth;        

        Animator anim;                          
        void Awake ()
        {
            anim = GetComponent <Animator> ();
        }


        void Update ()
        {
            if(playerHealth.currentHealth <= 0)
            {
                anim.SetTrigger ("GameOver");
            }
        }
    }
}
