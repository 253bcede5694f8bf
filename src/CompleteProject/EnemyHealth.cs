using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// An enemy's health. Each hit lowers it; at 0 the enemy dies once, adds its score value to
    /// ScoreManager and is destroyed.
    /// </summary>
    public class EnemyHealth : MonoBehaviour
    {
        public int startingHealth = 100;            // The amount of health the enemy starts the game with.
        public int currentHealth;                   // The current health the enemy has.
        public int scoreValue = 10;                 // The amount added to the player's score when the enemy dies.

        bool isDead;                                // Whether the enemy is dead.


        void Awake ()
        {
            currentHealth = startingHealth;
        }


        public void TakeDamage (int amount, Vector3 hitPoint)
        {
            if(isDead)
                return;

            currentHealth -= amount;

            if(currentHealth <= 0)
            {
                Death ();
            }
        }


        void Death ()
        {
            isDead = true;
            ScoreManager.score += scoreValue;
            Destroy (gameObject);
        }
    }
}
