/*
 * Spawns the landmine particle prefab at this object's position the first time it touches an
 * object named Landmine; isExplosion is never reset, so later contacts spawn nothing.
 */
using UnityEngine;

public class TakeDamage : MonoBehaviour {
	public GameObject LandmineParticles;
	private ParticleSystem explosion;
	private bool isExplosion;

	// Use this for initialization
	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider Other) {
		if (Other.name == "Landmine" && !isExplosion) {
			Instantiate (LandmineParticles, transform.position, Quaternion.identity);
			isExplosion = true;
		}

	}

	void OnTriggerExit(Collider Other) {
		if (Other.name == "Landmine") {
		}
	}

}
