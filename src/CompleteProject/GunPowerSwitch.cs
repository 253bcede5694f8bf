/*
 * Handles pickups that touch the gun. A power source stores its level (1 to 5) under the GunPower
 * preference, which PlayerShooting reads on each shot, and shows the matching GunPower child while
 * hiding the other four. A shield shows the Shield child for ten seconds. An aid box restores up
 * to 50 health, capped at the stored starting health, then updates the health slider and shows an
 * effect for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class GunPowerSwitch : MonoBehaviour
    {
    	private GameObject GunPower;
		private GameObject[] selectGun;
		private PlayerHealth playerHealth;
		private GameObject player;
		private Slider[] healthSlider;

		public GameObject PowersourceSound;
		private AudioSource ReceivedPowerSound;

		/// <summary>
		/// Caches the player's PlayerHealth, the Slider components on the object named HPSlider and
		/// the pickup sound, all of which OnTriggerEnter uses.
		/// </summary>
		void Start () {
	 		player = GameObject.FindGameObjectWithTag("Player");
			playerHealth = player.GetComponent<PlayerHealth> ();
			healthSlider = GameObject.Find ("HPSlider").GetComponents<Slider>(); 
			ReceivedPowerSound = PowersourceSound.GetComponent<AudioSource> ();
		}

        void Update()
        {
        }

         //when other object collided gun's collision
        void OnTriggerEnter(Collider other) {
			// Names are matched both plain and with the (Clone) suffix Unity gives instantiated
			// copies, so placed and spawned pickups both count.
			if (other.gameObject.name == "PowerSource1" || other.gameObject.name == "PowerSource1(Clone)") {
				ReceivedPowerSound.Play ();
				// Writing the level is what changes the bullet prefab, because PlayerShooting
				// reads GunPower again on its next shot.
				PlayerPrefs.SetInt ("GunPower", 1);
				transform.Find("GunPower1").gameObject.SetActive(true);
				transform.Find("GunPower2").gameObject.SetActive(false);
				transform.Find("GunPower3").gameObject.SetActive(false);
				transform.Find("GunPower4").gameObject.SetActive(false);
				transform.Find("GunPower5").gameObject.SetActive(false);
				Destroy (other.gameObject);
			}

			if (other.gameObject.name == "PowerSource2" || other.gameObject.name == "PowerSource2(Clone)") {
				ReceivedPowerSound.Play ();
				PlayerPrefs.SetInt ("GunPower", 2);
				transform.Find("GunPower1").gameObject.SetActive(false);
				transform.Find("GunPower2").gameObject.SetActive(true);
				transform.Find("GunPower3").gameObject.SetActive(false);
				transform.Find("GunPower4").gameObject.SetActive(false);
				transform.Find("GunPower5").gameObject.SetActive(false);

				Destroy (other.gameObject);
			}

			if (other.gameObject.name == "PowerSource3" || other.gameObject.name == "PowerSource3(Clone)") {
				ReceivedPowerSound.Play ();
				PlayerPrefs.SetInt ("GunPower", 3);
				transform.Find("GunPower1").gameObject.SetActive(false);
				transform.Find("GunPower2").gameObject.SetActive(false);
				transform.Find("GunPower3").gameObject.SetActive(true);
				transform.Find("GunPower4").gameObject.SetActive(false);
				transform.Find("GunPower5").gameObject.SetActive(false);
		
				Destroy (other.gameObject);
			}

			if (other.gameObject.name == "PowerSource4" || other.gameObject.name == "PowerSource4(Clone)") {
				ReceivedPowerSound.Play ();
				PlayerPrefs.SetInt ("GunPower", 4);
				transform.Find("GunPower1").gameObject.SetActive(false);
				transform.Find("GunPower2").gameObject.SetActive(false);
				transform.Find("GunPower3").gameObject.SetActive(false);
				transform.Find("GunPower4").gameObject.SetActive(true);
				transform.Find("GunPower5").gameObject.SetActive(false);
		
				Destroy (other.gameObject);
			}

			if (other.gameObject.name == "PowerSource5" || other.gameObject.name == "PowerSource5(Clone)") {
				ReceivedPowerSound.Play ();
				PlayerPrefs.SetInt ("GunPower", 5);
				transform.Find("GunPower1").gameObject.SetActive(false);
				transform.Find("GunPower2").gameObject.SetActive(false);
				transform.Find("GunPower3").gameObject.SetActive(false);
				transform.Find("GunPower4").gameObject.SetActive(false);
				transform.Find("GunPower5").gameObject.SetActive(true);
		
				Destroy (other.gameObject);
			}

			// Shield and aid pickups leave GunPower alone, so the current gun level is kept.
			if (other.gameObject.name == "Shield" || other.gameObject.name == "Shield(Clone)") {
				ReceivedPowerSound.Play ();
				transform.Find ("Shield").gameObject.SetActive (true);
				Destroy (other.gameObject);
				// Started by name, so a second shield picked up within ten seconds adds a second
				// timer, and the first timer still hides the shield ten seconds after the first
				// pickup.
				StartCoroutine ("DisabledShield");
			}

			if (other.gameObject.name == "AidBox" || other.gameObject.name == "AidBox(Clone)") {
				ReceivedPowerSound.Play ();
				transform.Find ("AidEffect").gameObject.SetActive (true);
				Destroy (other.gameObject);
				// Without the PlayerStartingHealth key, which PlayerHealth writes in Awake, health
				// stays unchanged, but the slider below is still refreshed.
				if (PlayerPrefs.HasKey ("PlayerStartingHealth")) {
					int nPlayerStartingHealth = PlayerPrefs.GetInt ("PlayerStartingHealth");

					// Adds 50 but never goes above the starting health: with a start of 100,
					// health 30 becomes 80 and health 70 becomes 100.
					if (playerHealth.currentHealth + 50 < nPlayerStartingHealth) {
						playerHealth.currentHealth = playerHealth.currentHealth + 50;
					} else {
						playerHealth.currentHealth = nPlayerStartingHealth;
					}
				}
				// Only the first Slider found on HPSlider is updated.
				healthSlider [0].value = playerHealth.currentHealth;
				StartCoroutine ("DisabledAidEffect");
			}

		}

		/// <summary>
		/// Hides the Shield child after ten seconds; nothing else in this class turns it off.
		/// </summary>
		IEnumerator DisabledShield(){
			yield return new WaitForSeconds(10);
			transform.Find ("Shield").gameObject.SetActive (false);

		}

		IEnumerator DisabledAidEffect(){
			yield return new WaitForSeconds(3);
			transform.Find ("AidEffect").gameObject.SetActive (false);

		}

    }
}
