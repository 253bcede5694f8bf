/*
 * Replaces a bullet that touches an Enemy-tagged object with a hit effect chosen by the stored
 * GunPower level (1 to 5), and removes that effect after half a second.
 */
using UnityEngine;

public class Power2Bullet : MonoBehaviour {
	public GameObject HitEffect1;
	public GameObject HitEffect2;
	public GameObject HitEffect3;
	public GameObject HitEffect4;
	public GameObject HitEffect5;
	private int nGunPower;
	private GameObject oHitEffect; 

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "Enemy") {

			// A missing key or a value outside 1 to 5 leaves oHitEffect as it was.
			if (PlayerPrefs.HasKey ("GunPower")) {
				nGunPower = PlayerPrefs.GetInt ("GunPower");
				if (nGunPower == 1) oHitEffect = HitEffect1;
				else if (nGunPower == 2) oHitEffect = HitEffect2;
				else if (nGunPower == 3) oHitEffect = HitEffect3;
				else if (nGunPower == 4) oHitEffect = HitEffect4;
				else if (nGunPower == 5) oHitEffect = HitEffect5;
			}
			// Destroy takes effect at the end of the frame, so the position is still readable on
			// the next line.
			Destroy(gameObject);
			GameObject hitEffect = Instantiate (oHitEffect, gameObject.transform.position, Quaternion.identity);
			Destroy(hitEffect, 0.5f);

		}
	}

	void Explode() {
		Destroy(gameObject);
	}

}
