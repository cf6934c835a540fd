/*
 * Checks the edge cases behind the job tests, in the same scenes and through JobTests' Load, Get,
 * Send and Frames helpers, imported with using static. Each test starts from a Load, which
 * replaces the scene's objects and coroutines but not static fields, so such state is reset here
 * by hand.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static JobTests;

// The rules and branches that the jobs rest on.
public class BranchTests {

	[Fact]
	public void PlayerStatsWithNoWeaponYetDoesNothing () {
		// Nulling the private static field makes each load start with no weapon: the creator is
		// expected to equip weapons[0], while Town01 alone leaves the sprite null.
		FieldInfo weapon = typeof (PlayerStats).GetField ("currentWeapon", BindingFlags.NonPublic | BindingFlags.Static);
		weapon.SetValue (null, null);
		Load ("CharacterCreator");
		Assert.Equal (Scenes.weapons[0].image, Get<SpriteRenderer> ("playerWeapon").sprite);

		weapon.SetValue (null, null);
		Load ("Town01");
		Assert.Null (Get<SpriteRenderer> ("playerWeapon").sprite);
	}

	[Fact]
	public void ArenaSwingHoldsAOneSecondCooldown () {
		Load ("Arena");
		SwingHoldsAOneSecondCooldown (Get<Animator> ("Player"));
	}

	[Fact]
	public void EnemyDecisionsFollowHealthAndAHurtEnemyRetreats () {
		Load ("Arena");
		Get<PlayerStats> ("Player").setVitality (10);
		Load ("Arena");
		EnemyAI enemy = Get<EnemyAI> ("Enemy");
		Assert.False (enemy.d_isPlayerHpLow ());
		Send ("Player", "ApplyDamageP", 60);
		Assert.True (enemy.d_isPlayerHpLow ());
		// Enemy health at 60% of its original is not low; at 40% it is.
		enemy.enemyHealth = enemy.original * 0.6f;
		Assert.False (enemy.d_isHpLow ());
		enemy.enemyHealth = enemy.original * 0.4f;
		Assert.True (enemy.d_isHpLow ());

		int refused = 0;
		// About one refusal in four: 1000 of 4000 expected, with 900 to 1100 allowed.
		for (int i = 0; i < 4000; i++)
			if (!enemy.randomDecision75 ())
				refused++;
		Assert.InRange (refused, 900, 1100);

		Get<PlayerStats> ("Player").setVitality (10);
		Vector3 player = GameObject.Find ("Player").transform.position;
		enemy.transform.position = player + new Vector3 (1, 0, 0);
		Frames (1);
		Assert.True (enemy.transform.position.x > player.x + 1);
	}

	[Fact]
	public void DamageRollCanDealTheMax () {
		Load ("Arena");
		Collisions holder = Get<Collisions> ("Enemy");
		WeaponStats weapon = ScriptableObject.CreateInstance<WeaponStats> ();
		// damageMin stays 0, so health drops below 10 only if some of the twenty rolls reach
		// damageMax 1.
		weapon.damageMax = 1;
		holder.weapons = new[] { weapon };
		for (int i = 0; i < 20; i++)
			Send ("Enemy", "OnTriggerEnter2D", Get<Collider2D> ("Player"));
		Assert.True (holder.playerCurrentHealth < 10);
	}

	[Fact]
	public void DefeatedHolderThatIsNotThePlayerIsRemoved () {
		Load ("Arena");
		Get<Collisions> ("Enemy").playerCurrentHealth = 0;
		Frames (1);
		Assert.Null (GameObject.Find ("Enemy"));
		Assert.Equal ("Arena", SceneManager.GetActiveScene ().name);
	}
}
