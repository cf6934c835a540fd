/*
 * Moves a top-down character from the horizontal and vertical axes and flips its sprite by
 * horizontal direction, with a one-second attack cooldown on Space and blocking on E. Update runs
 * these steps in a fixed order each frame, and blocking shares the canMove flag with Movement.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	Rigidbody2D Player;
	Animator myAnimator;
	[SerializeField] private float speed;
	float attackSpeedCooldown;
	bool LookRight = true;
	bool canMove = true;

	// Use this for initialization
	void Start () {

		Player = GetComponent<Rigidbody2D> ();
		myAnimator = GetComponent<Animator> ();	

	}
	
	// Update is called once per frame
	void Update () {
		float horizontal = Input.GetAxis ("Horizontal");
		float vertical = Input.GetAxis ("Vertical");
		Movement (horizontal, vertical);
		FlipPlayer(horizontal);
		RotatePlayerZaxis(horizontal);
		attack ();
		block ();
	}

	void Movement(float horizontal, float vertical){

		if (canMove) {

			// Diagonal input gives up to speed on each axis; for example, speed 2 with both axes
			// at 1 gives about 2.83 overall.
			Player.velocity = new Vector2 (speed * horizontal, speed * vertical);
			// The animator speed is the sum of the absolute axes, so it reaches 2 on diagonals.
			myAnimator.SetFloat ("speed", Mathf.Abs (horizontal) + Mathf.Abs (vertical));

		}

	}

	void attack(){

		attackSpeedCooldown -= Time.deltaTime;

		if (Input.GetKeyDown (KeyCode.Space) && attackSpeedCooldown <= 0) {
			// The attack bool stays true only on the press frame, because the next frame's else
			// clears it.
			attackSpeedCooldown = 1;
			myAnimator.SetBool ("attack", true);

		} else {
			myAnimator.SetBool ("attack", false);
		}
	}

	void block(){
		if (Input.GetKeyDown (KeyCode.E)) {
			myAnimator.SetBool ("block", true);
			Player.velocity = Vector2.zero;
			canMove = false;
		} 
		if (Input.GetKeyUp (KeyCode.E)) {
			myAnimator.SetBool ("block", false);
			canMove = true;
		}
	}



	void FlipPlayer(float horizontal){

		

		if ((horizontal > 0 && !LookRight) || (horizontal < 0 && LookRight)) {

			LookRight = !LookRight;
			Vector3 playersScale = transform.localScale;
			// Negating the x scale mirrors the sprite along with its child transforms.
			playersScale.x *= -1;
			transform.localScale = playersScale;

		}

	}

	void RotatePlayerZaxis(float horizonal){

		Vector3 rotate = gameObject.transform.rotation.eulerAngles;
		Vector3 localPos = this.transform.localPosition;
		if (localPos.x < -4 || localPos.x > 5 ) {
			transform.localRotation = Quaternion.Euler (0, 0, 0);
			return;
		}

		// eulerAngles reports z in 0 to 360, so above 180 is a tilt the other way. Any tilt past 90
		// either way is reset to 0.
		if (rotate.z > 180f)
			rotate.z -= 360f;
		if (rotate.z > 90f) {
			rotate.z = 0;
			transform.rotation = Quaternion.Euler(rotate);
		}
		if (rotate.z < -90f) {
			rotate.z = 0;
			transform.rotation = Quaternion.Euler(rotate);
		}


	}

}
