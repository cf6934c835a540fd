/*
 * Runs each feature end to end: a test loads a scene, drives it with key presses, axes,
 * SendMessage calls and whole frames, then reads component fields or the active scene's name. The
 * engine's state is static: Load replaces the scene's objects, but input axes and the scripts'
 * static fields carry over between tests, hence the axis reset in Load. Key presses count only
 * until the end of the next frame, because every frame ends by clearing them. BranchTests reuses
 * these helpers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job, each through the example's scenes, frames and input.
public class JobTests {

	// Loads a scene as the example does at start, and runs its first frame.
	internal static void Load (string scene) {
		// Needed because tests never run Program.Main; reassigning the builders on every load is
		// harmless.
		Scenes.Register ();
		Input.SetAxis ("Horizontal", 0);
		Input.SetAxis ("Vertical", 0);
		SceneManager.LoadScene (scene);
		// The first frame still runs the old scene and builds the new one at its end; the second
		// gives the new objects Start and Update.
		Engine.Frame ();
		Engine.Frame ();
	}

	internal static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	internal static void Send (string name, string message, object value = null) {
		// RequireReceiver turns a misspelled message into a MissingMethodException that fails the
		// test.
		GameObject.Find (name).SendMessage (message, value, SendMessageOptions.RequireReceiver);
	}

	internal static T Get<T> (string name) {
		// Takes the first object with that name; an unknown name makes this throw
		// NullReferenceException.
		return GameObject.Find (name).GetComponent<T> ();
	}

	// A swing, none within the next second, then one again.
	internal static void SwingHoldsAOneSecondCooldown (Animator animator) {
		// At 0.02 s a frame, the third press comes 52 frames, 1.04 s, after the first swing, while
		// the second press, one frame after it, must be refused.
		Input.Press (KeyCode.Space);
		Frames (1);
		Assert.True (animator.GetBool ("attack"));
		Input.Press (KeyCode.Space);
		Frames (1);
		Assert.False (animator.GetBool ("attack"));
		Frames (50);
		Input.Press (KeyCode.Space);
		Frames (1);
		Assert.True (animator.GetBool ("attack"));
	}

	[Fact]
	public void MainMenuOpensTheCreatorThenTheTown () {
		Load ("mainScene1");
		Send ("MainMenu", "OnClickPlay");
		// One frame performs the load; the next gives the creator's behaviours Start before
		// OnClickDone is sent.
		Frames (1);
		Assert.Equal ("CharacterCreator", SceneManager.GetActiveScene ().name);
		Frames (1);
		Send ("Canvas", "OnClickDone");
		Frames (1);
		Assert.Equal ("Town01", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void LookWrapsAroundAndTintsAllButTheFaceAndCarriesIntoTown () {
		Load ("CharacterCreator");
		// Four steps over three heads run 0, 1, 2, 0, 1 and end on head1; two steps over two faces
		// return to face0; one leg step gives legs1.
		for (int i = 0; i < 4; i++)
			Send ("Canvas", "nextHead");
		Send ("Canvas", "nextFace");
		Send ("Canvas", "nextFace");
		Send ("Canvas", "nextLegs");
		Send ("Canvas", "setRed", 0.5f);
		Assert.Equal ("head1", Get<SpriteRenderer> ("head").sprite.name);
		Assert.Equal ("face0", Get<SpriteRenderer> ("face").sprite.name);
		Assert.Equal ("legs1", Get<SpriteRenderer> ("legL").sprite.name);
		Assert.Equal (0.5f, Get<SpriteRenderer> ("forearm").color.r);
		Assert.Equal (1f, Get<SpriteRenderer> ("face").color.r);

		// The chosen look must survive the scene change into Town01.
		Load ("Town01");
		Assert.Equal ("head1", Get<SpriteRenderer> ("head").sprite.name);
		Assert.Equal (0.5f, Get<SpriteRenderer> ("body").color.r);
	}

	[Fact]
	public void StatsSpendSparePointsDownToAFloorOfOne () {
		Load ("CharacterCreator");
		Assert.Equal ("Unallocated: 10", Get<Text> ("unalocText").text);
		// Eleven increments with ten spare points: the last is refused, and Vitality 15 implies a
		// start of 5. Agility then falls 5, 4, 3, 2, 1, giving back four points, and the fifth
		// decrement is refused at the floor.
		for (int i = 0; i < 11; i++)
			Send ("Canvas", "inc_vit");
		for (int i = 0; i < 5; i++)
			Send ("Canvas", "dec_agi");
		Assert.Equal ("Vitality: 15", Get<Text> ("vitText").text);
		Assert.Equal ("Agility: 1", Get<Text> ("agiText").text);
		Assert.Equal ("Unallocated: 4", Get<Text> ("unalocText").text);
		// Vitality 15 is expected to mean 150 health.
		Assert.Equal (150, PlayerStats.getHealth ());
		Assert.Equal (Scenes.weapons[0].image, Get<SpriteRenderer> ("playerWeapon").sprite);
	}

	[Fact]
	public void TownMovementSteersFlipsSwingsAndBlocks () {
		Load ("Town01");
		Rigidbody2D body = Get<Rigidbody2D> ("Player");
		Animator animator = Get<Animator> ("Player");
		Input.SetAxis ("Horizontal", -1);
		Input.SetAxis ("Vertical", 1);
		Frames (1);
		// Speed 3 with axes (-1, 1) gives (-3, 3), and a negative x scale faces left.
		Assert.Equal (new Vector2 (-3, 3), body.velocity);
		Assert.Equal (-1, GameObject.Find ("Player").transform.localScale.x);
		SwingHoldsAOneSecondCooldown (animator);

		// Holding E is expected to stop the body; releasing it brings back the velocity of the
		// held axes.
		Input.Press (KeyCode.E);
		Frames (2);
		Assert.Equal (Vector2.zero, body.velocity);
		Assert.True (animator.GetBool ("block"));
		Input.Release (KeyCode.E);
		Frames (2);
		Assert.Equal (new Vector2 (-3, 3), body.velocity);
		Assert.False (animator.GetBool ("block"));
	}

	[Fact]
	public void CameraFollowsThePlayer () {
		Load ("Town01");
		Transform camera = GameObject.Find ("Camera").transform;
		float start = camera.position.x;
		GameObject.Find ("Player").transform.position = new Vector3 (10, 0, 0);
		// The expected step closes a tenth of the gap each frame: from 0, one frame gives 1, and
		// after 101 frames the gap is 10 × 0.9^101 ≈ 0.00024, which three-decimal rounding hides.
		Frames (1);
		Assert.Equal (start + (10 - start) * 0.1f, camera.position.x, 3);
		Frames (100);
		Assert.Equal (10f, camera.position.x, 3);
		Assert.Equal (3, Get<Camera> ("Camera").orthographicSize);
	}

	[Fact]
	public void DoorsLabelEnterAndPlaceThePlayerAtTheirSpawnPoint () {
		Load ("Town01");
		GameObject door = GameObject.Find ("BlacksmithDoor");
		Collider2D player = Get<Collider2D> ("Player");
		door.SendMessage ("OnTriggerEnter2D", player, SendMessageOptions.RequireReceiver);
		Assert.Equal (1, EnterDoor.spawnPointIndex);
		Assert.Equal ("Press [F] to Enter", Get<Text> ("doorText").text);
		door.SendMessage ("OnTriggerExit2D", player, SendMessageOptions.RequireReceiver);
		Assert.Equal ("", Get<Text> ("doorText").text);
		// F is pressed before OnTriggerStay2D because a press lasts only until the end of the
		// frame.
		Input.Press (KeyCode.F);
		door.SendMessage ("OnTriggerStay2D", player, SendMessageOptions.RequireReceiver);
		Frames (1);
		Assert.Equal ("Blacksmith", SceneManager.GetActiveScene ().name);

		Load ("Church");
		Input.Press (KeyCode.F);
		Send ("ChurchDoor", "OnTriggerEnter2D", Get<Collider2D> ("Player"));
		Frames (1);
		Assert.Equal ("Town01", SceneManager.GetActiveScene ().name);
		// Only Awake and OnLevelWasLoaded have run in the new Town01 at this point, so the player
		// must already stand at spawn0, (-6, -2).
		Assert.Equal (GameObject.Find ("spawn0").transform.position, GameObject.Find ("Player").transform.position);
	}

	[Fact]
	public void ShopButtonsShowAndEquipTheirWeapon () {
		Load ("Blacksmith");
		Assert.Equal ("Axe", Get<Text> ("WeaponName1").text);
		Assert.Equal ("Heavy and slow.", Get<Text> ("WeaponDescription1").text);
		// The cost is shown as plain digits: 25 for the Axe.
		Assert.Equal ("25", Get<Text> ("WeaponCost1").text);
		Send ("WeaponButton2", "OnClick");
		Assert.Equal (Scenes.weapons[2].image, Get<SpriteRenderer> ("playerWeapon").sprite);
		Input.Press (KeyCode.F);
		Frames (2);
		Assert.Equal ("Town01", SceneManager.GetActiveScene ().name);
		// The Spear is still shown on the player's weapon renderer in the newly built Town01.
		Assert.Equal (Scenes.weapons[2].image, Get<SpriteRenderer> ("playerWeapon").sprite);
	}

	[Fact]
	public void CurrentWeaponShowsItsWeaponEachFrame () {
		Load ("Arena");
		Assert.Equal (Scenes.weapons[1].image, Get<SpriteRenderer> ("weapon").sprite);
		Get<CurrentWeapon> ("weapon").currentWeapon = Scenes.weapons[2];
		Frames (1);
		Assert.Equal (Scenes.weapons[2].image, Get<SpriteRenderer> ("weapon").sprite);
	}

	[Fact]
	public void ArenaControlRunsJumpsOncePerTouchBlocksAndSwings () {
		Load ("Arena");
		Rigidbody2D body = Get<Rigidbody2D> ("Player");
		Animator animator = Get<Animator> ("Player");
		body.velocity = new Vector2 (0, -2);
		Input.SetAxis ("Horizontal", 1);
		Input.Press (KeyCode.W);
		Frames (1);
		// Horizontal 1 at speed 5 sets x to 5, while W pressed in the air leaves y at -2.
		Assert.Equal (new Vector2 (5, -2), body.velocity);
		Send ("Player", "OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find ("Ground") });
		Input.Press (KeyCode.W);
		Frames (1);
		Input.Press (KeyCode.W);
		Frames (1);
		// After one ground contact, two W presses in a row still give only one jump.
		Assert.Equal (new Vector2 (5, 4), body.velocity);

		Input.Press (KeyCode.E);
		Input.Press (KeyCode.Space);
		Frames (1);
		// Blocking zeroes the velocity even with a swing in the same frame, and both animator
		// flags are set.
		Assert.Equal (Vector2.zero, body.velocity);
		Assert.True (animator.GetBool ("block"));
		Assert.True (animator.GetBool ("attack"));
	}

	[Fact]
	public void EnemyAdvancesAttacksInRangeAndDefendsAgainstASwing () {
		Load ("Arena");
		Transform enemy = GameObject.Find ("Enemy").transform;
		Animator animator = Get<Animator> ("Enemy");
		Frames (1);
		// After one frame the enemy has moved left toward the player at the origin, with animator
		// speed 1.
		Assert.True (enemy.position.x < 4);
		Assert.Equal (1, animator.GetFloat ("speed"));
		enemy.position = GameObject.Find ("Player").transform.position + new Vector3 (-3, 0, 0);
		Frames (1);
		Assert.Equal (0, enemy.rotation.eulerAngles.y);

		enemy.position = GameObject.Find ("Player").transform.position;
		Frames (1);
		Assert.True (animator.GetBool ("attack"));
		Input.Press (KeyCode.Space);
		Frames (1);
		// Either defence passes, since the enemy's choice is random and this test does not reseed
		// it.
		Assert.True (animator.GetBool ("block") || Get<Rigidbody2D> ("Enemy").velocity.y > 0);
	}

	[Fact]
	public void EnemyHitsCostThePlayerHealthUntilTheTownLoads () {
		Load ("Arena");
		GameObject.Find ("Player").GetComponent<PlayerStats> ().setVitality (1);
		Assert.True (Physics2D.GetIgnoreCollision (Get<Collider2D> ("weapon"), Get<Collider2D> ("Enemy")));
		Collision2D hit = new Collision2D { gameObject = GameObject.Find ("Player") };
		Send ("Enemy", "OnCollisionEnter2D", hit);
		Assert.Equal (9, PlayerStats.getHealth ());
		// Vitality 1 is expected to give 10 health; one hit leaves 9, and the bar scales to 0.3 ×
		// 9/10 = 0.27.
		Assert.Equal (0.27f, GameObject.Find ("healthbarFullp").transform.localScale.x, 4);
		for (int i = 0; i < 9; i++)
			Send ("Enemy", "OnCollisionEnter2D", hit);
		Assert.False (Get<SpriteRenderer> ("healthbarFullp").enabled);
		// The Town01 load is expected between 95 and 105 frames after the last hit, i.e. between
		// 1.9 and 2.1 s, with health back at 10.
		Frames (95);
		Assert.Equal ("Arena", SceneManager.GetActiveScene ().name);
		Frames (10);
		Assert.Equal ("Town01", SceneManager.GetActiveScene ().name);
		Assert.Equal (10, PlayerStats.getHealth ());
	}

	[Fact]
	public void EnemyDamageLowersItsHealthAndBarAndRemovesIt () {
		Load ("Arena");
		EnemyAI enemy = Get<EnemyAI> ("Enemy");
		Send ("Enemy", "ApplyDamageE", 10);
		Send ("Enemy", "ChangeHealthBare", 10);
		Assert.Equal (enemy.original - 10, enemy.enemyHealth);
		// 0.3 × (original - 10) / original equals 0.3 - 3 / original.
		Assert.Equal (0.3f - 3 / enemy.original, GameObject.Find ("healthbarFulle").transform.localScale.x, 4);
		Send ("Enemy", "ApplyDamageE", 500);
		// The stub destroys at once, so the Enemy is gone without running a frame.
		Assert.Null (GameObject.Find ("Enemy"));
	}

	[Fact]
	public void HealthHolderTakesRolledHitsAndSendsAFallenPlayerToTheMenu () {
		Load ("Arena");
		Collisions holder = Get<Collisions> ("Enemy");
		Send ("Enemy", "OnTriggerEnter2D", Get<Collider2D> ("Player"));
		Frames (1);
		float health = holder.playerCurrentHealth;
		// The Sword deals 2 to 5, so 10 health falls to between 5 and 8; the bar and the text show
		// health out of 10.
		Assert.InRange (health, 10 - Scenes.weapons[0].damageMax, 10 - Scenes.weapons[0].damageMin);
		Assert.Equal (health / 10, Get<Image> ("enemyHealthBar").fillAmount);
		Assert.Equal (health + "/10", Get<Text> ("enemyHealthText").text);

		// Retagging the Enemy as Weapon must stop the next trigger from costing health.
		GameObject.Find ("Enemy").tag = "Weapon";
		Send ("Enemy", "OnTriggerEnter2D", Get<Collider2D> ("Player"));
		Assert.Equal (health, holder.playerCurrentHealth);

		GameObject.Find ("Enemy").tag = "Player";
		holder.playerCurrentHealth = 0;
		Frames (1);
		// A holder tagged Player at 0 health sends the game to mainScene1, unlike the enemy case
		// in BranchTests, which stays in the Arena.
		Assert.Equal ("mainScene1", SceneManager.GetActiveScene ().name);
	}
}
