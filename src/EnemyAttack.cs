/*
 * On contact with the object named Player, sends damage of 1 to PlayerStats through messages, and
 * ignores collisions with the object named weapon.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameObject sword = GameObject.Find ("weapon");
		Physics2D.IgnoreCollision( sword.GetComponent<Collider2D> (),GetComponent<Collider2D> ());


	}

	void OnCollisionEnter2D (Collision2D other){

		if (other.gameObject.name == "Player") {
			Debug.Log ("hit");
			other.gameObject.SendMessage ("ApplyDamageP", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage ("ChangeHealthBarp", 1, SendMessageOptions.DontRequireReceiver);
		}

	}
}
