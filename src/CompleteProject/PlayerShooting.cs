using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;


namespace CompleteProject
{
    /// <summary>
    /// Fires on either fire axis. A raycast deals the damage, and a GunPower prefab chosen from the
    /// stored level is spawned as the visible bullet.
    /// </summary>
    public class PlayerShooting : MonoBehaviour
    {
        public int damagePerShot = 20;                  // The damage inflicted by each bullet.
        public float timeBetweenBullets = 0.15f;        // The time between each shot.
        public float range = 100f;

        public GameObject GunPower1;
		public GameObject GunPower2;
		public GameObject GunPower3;
		public GameObject GunPower4;
		public GameObject GunPower5;
		private float bulletImpulse = 5.0f;


        float timer;                                    // A timer to determine when to fire.
        Ray shootRay;                                   // A ray from the gun end forwards.
        RaycastHit shootHit;                            // A raycast hit to get information about what was hit.
        int shootableMask;                              // A layer mask so the raycast only hits things on the shootable layer.
        ParticleSystem gunParticles;                    // Reference to the particle system.
        LineRenderer gunLine;                           // Reference to the line renderer.
        AudioSource gunAudio;                           // Reference to the audio source.
        Light gunLight;                                 // Reference to the light component.
        float effectsDisplayTime = 0.2f;                // The proportion of the timeBetweenBullets that the effects will display for.
		private int nGunPower;
		private GameObject oGunPower; 

        void Awake ()
        {
            // Create a layer mask for the Shootable layer.
            shootableMask = LayerMask.GetMask ("Shootable");

            // Set up the references.
            gunParticles = GetComponent<ParticleSystem> ();
            gunLine = GetComponent <LineRenderer> ();
            gunAudio = GetComponent<AudioSource> ();
            gunLight = GetComponent<Light> ();

			// The first gun, until a GunPower is stored.
			oGunPower = GunPower1;
			
        }

		void OnGUI(){
		}

        void Update ()
        {
            // Add the time since Update was last called to the timer.
            timer += Time.deltaTime;

            // If a fire axis is being pressed and it's time to fire...
            if(CrossPlatformInputManager.GetAxisRaw("HorizontalFire") != 0 || CrossPlatformInputManager.GetAxisRaw("VerticalFire") != 0) {
                // ... shoot the gun.
                if (timer >= timeBetweenBullets) {
					Shoot ();
                }
            }
			

            // If the timer has exceeded the proportion of timeBetweenBullets that the effects should be displayed for...
            if(timer >= timeBetweenBullets * effectsDisplayTime)
            {
                // ... disable the effects.
                DisableEffects ();
            }
        }

        
        /// <summary>
        /// Public so PlayerHealth can hide the effects on death.
        /// </summary>
        public void DisableEffects ()
        {
            // Disable the line renderer and the light.
            gunLine.enabled = false;
            gunLight.enabled = false;
        }


		void Shoot(){
			// Reset the timer.
			timer = 0f;

			// Play the gun shot audioclip.
			gunAudio.Play ();

			// Enable the light.
			gunLight.enabled = true;

			// Stop the particles from playing if they were, then start the particles.
			gunParticles.Stop ();
			gunParticles.Play ();

			// Set the line renderer's first position to be the end of the gun.
			gunLine.SetPosition (0, transform.position);

			// Set the shootRay so that it starts at the end of the gun and points forward from the barrel.
			shootRay.origin = transform.position;
			shootRay.direction = transform.forward;

			// Re-read on every shot so a pickup takes effect immediately. Values outside 1 to 5
			// keep the previous bullet.
			if (PlayerPrefs.HasKey ("GunPower")) {
				nGunPower = PlayerPrefs.GetInt ("GunPower");
				if (nGunPower == 1) oGunPower = GunPower1;
				else if (nGunPower == 2) oGunPower = GunPower2;
				else if (nGunPower == 3) oGunPower = GunPower3;
				else if (nGunPower == 4) oGunPower = GunPower4;
				else if (nGunPower == 5) oGunPower = GunPower5;
			}

			// The bullet does no damage here. Each GunPower prefab needs a Rigidbody for the
			// impulse, and every bullet is removed after 0.5 seconds.
			GameObject Bullet = Instantiate(oGunPower, transform.position, transform.rotation);
			Bullet.GetComponent<Rigidbody>().AddForce(transform.forward * bulletImpulse, ForceMode.Impulse);
			Destroy (Bullet, 0.5f);
				
			// Perform the raycast against gameobjects on the shootable layer and if it hits something...
			if (Physics.Raycast (shootRay, out shootHit, range, shootableMask)) {
				// Try and find an EnemyHealth script on the gameobject hit.
				EnemyHealth enemyHealth = shootHit.collider.GetComponent<EnemyHealth>();

				// If the EnemyHealth component exist...
				if (enemyHealth != null) {
					enemyHealth.TakeDamage (damagePerShot, shootHit.point);
				}

				// Set the second position of the line renderer to the point the raycast hit.
				gunLine.SetPosition (1, shootHit.point);
			} else {
				// If the raycast didn't hit anything on the shootable layer...
				gunLine.SetPosition(1, shootRay.origin + shootRay.direction * range);
			}

		}

    }
}
