/*
 * Reacts to touching an object named wallcollider: it turns off its own capsule collider, lowers
 * the rigidbody's drag, nudges the object down once, and switches a stored Timer flag from ON to
 * OFF.
 */
using UnityEngine;

namespace CompleteProject
{
    public class Bounder : MonoBehaviour
    {
		public float sinkSpeed = 2.5f;
		private Rigidbody rigid;
		private CapsuleCollider capsule;
		private string sTimerFlag;

		void Start () {
		}

        void Awake()
        {
            rigid = GetComponent<Rigidbody>();
            capsule = GetComponent<CapsuleCollider> ();
        }

        void Update()
        {
        }

        void OnTriggerEnter(Collider Other) {
			if (Other.name == "wallcollider") {
				capsule.enabled = false;
				rigid.drag = 0.5f;
				// Setting every flag except FreezePositionY freezes all rotation and X and Z
				// position, leaving only vertical movement free.
				rigid.constraints = ~RigidbodyConstraints.FreezePositionY;
				transform.Translate (-Vector3.up * sinkSpeed * Time.deltaTime);
				StopTimer();
			}
        }

		void StopTimer(){
			
			if (PlayerPrefs.HasKey ("Timer")) {
				sTimerFlag = PlayerPrefs.GetString ("Timer");
				if (sTimerFlag == "ON") {
					PlayerPrefs.SetString ("Timer", "OFF");
				}
			}
		}
    }
}
