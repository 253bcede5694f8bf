using UnitySampleAssets.CrossPlatformInput;
using UnityEngine;

namespace CompleteProject
{
	public class PlayerMovement : MonoBehaviour
	{
		private Vector3 velY;
		private Vector3 movement;                   // The vector to store the direction of the player's movement.
		private Animator anim;                      // Reference to the animator component.
		private Rigidbody playerRigidbody;          // Reference to the player's rigidbody.

		public float speed = 6f;
		private Vector3 curVel = Vector3.zero;
		public float friction = 5f;

		private float torque = 4f;

		void Awake ()
		{
			// Set up references.
			anim = GetComponent <Animator> ();
			playerRigidbody = GetComponent <Rigidbody> ();
		}


		void FixedUpdate ()
		{
			// Store the input axes.
			float h = CrossPlatformInputManager.GetAxisRaw("Horizontal");
			float v = CrossPlatformInputManager.GetAxisRaw("Vertical");

			// Move the player around the scene.
			MoveSlippery(h, v);

			// Turn the player to face the input direction.
			Turning();

			// Animate the player.
			Animating(h, v);
		}

		void Move (float h, float v)
		{
			// Set the movement vector based on the axis input.
			movement.Set (h, 0f, v);

			movement = movement.normalized * speed * Time.deltaTime;

			// Move the player to it's current position plus the movement.
			playerRigidbody.MovePosition (transform.position + movement);
		}


		/// <summary>
		/// Smooths movement toward the target step instead of applying it directly, so the player
		/// keeps sliding after input stops.
		/// </summary>
		void MoveSlippery (float h, float v)
		{
			movement.Set (h, 0f, v);
			// Normalizing keeps diagonal input from moving faster than a single axis.
			movement = movement.normalized * speed * Time.deltaTime;
			// In FixedUpdate, deltaTime is the physics step. With the defaults, 5 * 5 * 0.02 =
			// 0.5, so half the gap closes each step.
			curVel = Vector3.Lerp( curVel, movement, friction * friction*Time.deltaTime );
			playerRigidbody.MovePosition(transform.position + curVel);
		}


		void Turning ()
		{
			Vector3 keypush = new Vector3(CrossPlatformInputManager.GetAxisRaw("Horizontal"), 
				0, 
				CrossPlatformInputManager.GetAxisRaw("Vertical")
				);

			// Zero input keeps the last facing, and LookRotation needs a non-zero vector.
			if (keypush != Vector3.zero) {
				// Adding and subtracting the position cancels, which leaves the raw input as the
				// direction.
				Vector3 turnDirection = transform.position + keypush - transform.position;
				// Ensure the vector is entirely along the floor plane.
				turnDirection.y = 0.0f;

				// Create a quaternion (rotation) based on looking down the input vector.
				Quaternion newRotation = Quaternion.LookRotation (turnDirection);
				// Set the player's rotation to this new rotation.
				playerRigidbody.MoveRotation (newRotation);

			}

		}


		void Animating (float h, float v)
		{
			// Create a boolean that is true if either of the input axes is non-zero.
			bool walking = h != 0f || v != 0f;

			// Tell the animator whether or not the player is walking.
			anim.SetBool ("IsWalking", walking);

			// While walking, the animator plays at seven times normal speed.
			if (anim.GetBool ("IsWalking")) {
				anim.speed = 7f;
			} else {
				anim.speed = 1f;
			}
		}
	}
}
