/*
 * Drives a side-view fighter from keyboard input each frame. The horizontal axis sets horizontal
 * velocity and the facing, Space attacks on a one-second cooldown, holding E blocks and freezes
 * movement, and W jumps once per ground contact. Update runs the steps in a fixed order, and the
 * canMove and canJump flags carry state between them and the collision callback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArenaCombatControl : MonoBehaviour {

	Rigidbody2D Player;
	Animator myAnimator;
	public float original;
	[SerializeField]private float speed;
	/// <summary>
	/// This stays false until the first contact with an object tagged ground, so no jump can happen
	/// before landing.
	/// </summary>
	bool canJump;
	float attackSpeedCooldown;
	bool LookRight = true;
	bool canMove = true;


	void Start () {
		Player = GetComponent<Rigidbody2D> ();
		myAnimator = GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {
		float horizontal = Input.GetAxis ("Horizontal");
		float vertical = Input.GetAxis ("Vertical");
		Movement (horizontal);
		FlipPlayer(horizontal);
		RotatePlayerZaxis(horizontal);
		Attack ();
		Block ();
		Jump ();

	}

	void Movement(float horizontal){

		if (canMove) {

			Player.velocity = new Vector2 (speed * horizontal, Player.velocity.y);
			myAnimator.SetFloat ("speed", Mathf.Abs (horizontal));

		}

	}
	void Attack(){

		// This counts down in seconds every frame, so after an attack sets it to 1, Space works
		// again about one second later.
		attackSpeedCooldown -= Time.deltaTime;

		if (Input.GetKeyDown (KeyCode.Space) && attackSpeedCooldown <= 0) {
			attackSpeedCooldown = 1;
			myAnimator.SetBool ("attack", true);

		} else {
			myAnimator.SetBool ("attack", false);
		}
	}

	void Block(){
		if (Input.GetKeyDown (KeyCode.E)) {
			myAnimator.SetBool ("block", true);
			Player.velocity = Vector2.zero;
			// Movement runs before Block in Update, so on the press frame the velocity is first
			// set and then zeroed here.
			canMove = false;
		} 
		if (Input.GetKeyUp (KeyCode.E)) {
			myAnimator.SetBool ("block", false);
			canMove = true;
		}
	}

	void Jump(){

		if (Input.GetKeyDown (KeyCode.W) && canJump) {

			canJump = false;
			Player.AddForce (new Vector2(0f, 300f));

		}

	}

	void FlipPlayer(float horizontal){

		if ((horizontal > 0 && !LookRight) || (horizontal < 0 && LookRight)) {

			LookRight = !LookRight;
			Vector3 playersScale = transform.localScale;
			playersScale.x *= -1;
			transform.localScale = playersScale;

		}

	}

	void RotatePlayerZaxis(float horizonal){

		Vector3 rotate = gameObject.transform.rotation.eulerAngles;
		Vector3 localPos = this.transform.localPosition;
		// Outside the local x range of -4 to 5, the rotation is simply reset to upright.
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

	//Detect collision for jumping.
	void OnCollisionEnter2D(Collision2D coll) {

		if (coll.gameObject.tag == ("ground")) {         
			canJump = true;
		}
	}
}
