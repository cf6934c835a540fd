using UnityEngine;


/// <summary>
/// Enemy brain. It builds a decision tree in Start and walks it once per frame to pick one action.
/// </summary>
public class EnemyAI : MonoBehaviour {
	
	public DecisionTree root = null;

	public float enemyHealth;
	Transform target;
	Rigidbody2D Enemy;
	public float original;
	private float speed = 1f;
	float playerHealth;
	bool LookRight;
	public bool set;
	Animator myAnimator;

	void Start ()	{

		// The int Random.Range gives 50 to 499. original keeps this start value for the
		// half-health check and the bar ratio.
		enemyHealth = Random.Range (50, 500);
		original = enemyHealth;
		// Player health at spawn, kept for comparison in d_isPlayerHpLow.
		playerHealth = PlayerStats.getHealth();
		root = new DecisionTree ();
		target = GameObject.FindGameObjectWithTag ("Player").transform;
		myAnimator = GetComponent<Animator> ();
		Enemy = GetComponent<Rigidbody2D> ();
		// Built last because the decisions and actions use target, the animator and the rigidbody.
		BuildDecisionTree ();


	}

	void Update () {

		this.root.search ();

	}

	public void ChangeHealthBare(int damage)
	{
		GameObject bar = GameObject.Find ("healthbarFulle");
		// original is a float, so this divides as floats. For example, 10 damage on 200 start
		// health shrinks the bar by 0.05 × 0.3 = 0.015.
		float remaining_health = bar.transform.localScale.x - ((damage / original) * .3f);
		bar.transform.localScale = new Vector3 (remaining_health, .3f, 1);
		if (enemyHealth <= 0) {
			bar.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}


	public void ApplyDamageE(int damage)
	{

			enemyHealth -= damage;
			if (enemyHealth <= 0) {
			Destroy (this.gameObject);

		}
	}

	public bool d_inAttackRange(){

		//we are close enough
		if (Vector3.Distance (this.transform.position,this.target.position) < 1.5f){
			myAnimator.SetFloat ("speed", 0);
			return true;
		//too far away
		} else{
			
			myAnimator.SetBool ("block", false);
			myAnimator.SetBool ("attack", false);

			return false;
		}

	}

	public bool d_isPlayerNotAttacking() {
		//close and attacking
		if ((Input.GetKeyDown (KeyCode.Space)) && Vector3.Distance (this.transform.position, this.target.position) < 6f) {
			return false;
			//not close or attackingS
		} else {
			return true;
		}
	}

	public bool d_isPlayerHpLow(){
		// True when current player health is below half the spawn snapshot. For example, with a
		// snapshot of 100 it is true below 50.
		if (PlayerStats.getHealth() < playerHealth / 2) {
			return true;
		} else {
			return false;
		}
	}

	public bool d_isHpLow(){

		// True while health is below half the start. For example, with a start of 300 it is true
		// below 150.
		if (enemyHealth < original / 2) {
			return true;
		} else {
			return false;

		}
	}

	public bool randomDecision75(){

		// The int range gives 1 to 4. Only 1 returns false, so the result is true 75% of the time.
		int rand = Random.Range (1, 5);
		if (rand == 1) {
			return false;

		} else {
			return true;
		}

	}


	/*
	 * ACTIONS
	 */

	public void a_attack(){



		Debug.Log ("attacking");

		myAnimator.SetFloat ("speed", 0);
		myAnimator.SetBool ("attack", true);
		Enemy.velocity = Vector2.zero;

	}


	public void a_block(){

		Debug.Log ("run");
		//random block or scoot away
		float switcher = Random.Range (1, 3);

		//block
		if (switcher == 1) {

			myAnimator.SetBool ("attack", false);
			myAnimator.SetBool ("block", true);
			Enemy.velocity = Vector2.zero;

			//jump back away
		}
		if (switcher == 2) {

			// Pushes left and up. The direction does not depend on which way the enemy faces.
			Enemy.AddForce (new Vector2 (-50f, 500f));

		}
	}

	public void poison(){

		Debug.Log ("Performing Poison Attack");

	}

	public void a_moveToPlayer(){
		
		Debug.Log ("moving");

		myAnimator.SetFloat ("speed", 1);

		//move enemy to player.
		transform.position = Vector2.MoveTowards (transform.position, target.position, speed * Time.deltaTime);

		//right
		if(target.transform.position.x <= transform.position.x)

			transform.rotation = new Quaternion(0,180,0,0);

		else if(target.transform.position.x >= transform.position.x)

			transform.rotation = new Quaternion(0,0,0,1);

	}

	public void a_moveFromPlayer(){

		Debug.Log ("moving");

		myAnimator.SetFloat ("speed", 1);

		//move enemy away from player.
		transform.position = Vector2.MoveTowards (transform.position, target.position, -speed   * Time.deltaTime);

		//right
		if(target.transform.position.x <= transform.position.x)

			transform.rotation = new Quaternion(0,180,0,0);

		else if(target.transform.position.x >= transform.position.x)

			transform.rotation = new Quaternion(0,0,0,1);


	}
		
	/// <summary>
	/// The root asks whether the player is in range. Out of range, the enemy advances. In range, it
	/// blocks when the player swings nearby. Otherwise it attacks a player whose health is low,
	/// retreats when its own health is low, and else attacks.
	/// </summary>
	public void BuildDecisionTree(){

		//Action nodes
		DecisionTree block = new DecisionTree ();
		block.setAction (a_block);

		DecisionTree advance = new DecisionTree ();
		advance.setAction (a_moveToPlayer);

		DecisionTree attack = new DecisionTree ();
		attack.setAction (a_attack);

		DecisionTree retreat = new DecisionTree ();
		retreat.setAction (a_moveFromPlayer);

		//Decision nodes
		DecisionTree isEnemyHealthLow = new DecisionTree ();
		isEnemyHealthLow.setDecision (d_isHpLow);
		isEnemyHealthLow.setLeft (retreat);
		isEnemyHealthLow.setRight (attack);

		DecisionTree isPlayerHealthLow = new DecisionTree ();
		isPlayerHealthLow.setDecision(d_isPlayerHpLow);
		isPlayerHealthLow.setLeft (attack);
		isPlayerHealthLow.setRight (isEnemyHealthLow);

		DecisionTree isPlayerNotAttacking = new DecisionTree ();
		isPlayerNotAttacking.setDecision (d_isPlayerNotAttacking);
		isPlayerNotAttacking.setLeft (isPlayerHealthLow);
		isPlayerNotAttacking.setRight (block);

		this.root.setDecision (d_inAttackRange);
		this.root.setLeft (isPlayerNotAttacking);
		this.root.setRight (advance);

	}
}
