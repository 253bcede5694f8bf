using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace CompleteProject
{
    /// <summary>
    /// Owns the player's health. Death runs once, then movement and shooting are disabled.
    /// </summary>
    public class PlayerHealth : MonoBehaviour
    {
        public int startingHealth = 100;                            // The amount of health the player starts the game with.
        public int currentHealth;                                   // The current health the player has.
        public Slider healthSlider;                                 // Reference to the UI's health bar.
        public Image damageImage;                                   // Reference to an image to flash on the screen on being hurt.
        public AudioClip deathClip;                                 // The audio clip to play when the player dies.
        public float flashSpeed = 5f;								// The speed the damageImage will fade at.
        public Color flashColour = new Color(1f, 0f, 0f, 0.1f);     // The colour the damageImage is set to, to flash.
        
        Animator anim;                                              // Reference to the Animator component.
        AudioSource playerAudio;                                    // Reference to the AudioSource component.
        PlayerMovement playerMovement;                              // Reference to the player's movement.
        PlayerShooting playerShooting;                              // Reference to the player's shooting.
        
        bool isDead;                                                // Whether the player is dead.
        /// <summary>
        /// True only for the frame damage was taken, because Update clears it every frame.
        /// </summary>
        bool damaged;
        

        void Awake ()
        {
            // Setting up the references.
			anim = GetComponent<Animator> ();
			playerAudio = GetComponent<AudioSource> ();
            playerMovement = GetComponent<PlayerMovement>();
            playerShooting = GetComponentInChildren<PlayerShooting>();


            // Set the initial health of the player.
            currentHealth = startingHealth;
			// Stores the maximum that GunPowerSwitch caps AidBox healing at. Awake runs before any
			// trigger, so the value is in place before a pickup.
			PlayerPrefs.SetInt ("PlayerStartingHealth", currentHealth);
        }

        
        /// <summary>
        /// Without damage, each frame moves the colour flashSpeed * deltaTime of the way toward
        /// clear: 5 * 0.02 = 10% per frame at 50 fps.
        /// </summary>
        void Update()
        {
            // If the player has just been damaged...
            if (damaged)
            {
                // ... set the colour of the damageImage to the flash colour.
                damageImage.color = flashColour;
            }
            // Otherwise...
            else
            {
                // ... transition the colour back to clear.
                damageImage.color = Color.Lerp (damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
            }

            // Reset the damaged flag.
            damaged = false;
        }


        /// <summary>
        /// Health is not clamped, so it can drop below zero. The slider clamps to its own range.
        /// </summary>
        public void TakeDamage (int amount)
        {
            // Set the damaged flag so the screen will flash.
            damaged = true;
            // Reduce the current health by the damage amount.
            currentHealth -= amount;

            // Set the health bar's value to the current health.
            healthSlider.value = currentHealth;

            // Play the hurt sound effect.
			playerAudio.Play ();

            

            // If the player has lost all it's health and the death flag hasn't been set yet...
            if(currentHealth <= 0 && !isDead)
            {
                // ... it should die.
                Death ();
            }

            
        }
        
        
        void Death ()
        {
            // Set the death flag so this function won't be called again.
            isDead = true;

            // Tell the animator that the player is dead.
			anim.SetTrigger ("Die");

            // Set the audiosource to play the death clip and play it (this will stop the hurt sound from playing).
            playerAudio.clip = deathClip;
            playerAudio.Play();

            // Hides the line and light now, because once PlayerShooting is disabled below, its
            // Update no longer turns them off.
            playerShooting.DisableEffects();
			// And then disable the input.
			playerMovement.enabled = false;
            playerShooting.enabled = false;



        }
        
        
        public void RestartLevel ()
        {
        }
    }
}
