/*
 * Holds the player's stats and health in static fields, so values set in the character creator
 * persist across scene loads and can be read through getHealth. Vitality sets max health at ten
 * per point and refills current health. Damage arrives through messages; at zero health a
 * coroutine waits two seconds, refills health and loads Town01. Setting a weapon also updates the
 * sprite on the object tagged currentWeapon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerStats : MonoBehaviour{
	
	private static float maxHealth;
	private static float curHealth;
	private static string playerName;
	private static int vitality;
	private static int strength;
	private static int defense;
	private static int agility;
	private static int luck;
	/// <summary>
	/// This is static, so a weapon chosen in the shop or the creator stays set after a scene load.
	/// </summary>
	private static WeaponStats currentWeapon;

	private SpriteRenderer weaponSpriteRenderer;
	private EnterDoor spawn;

	void Start () {
		GameObject weapon = GameObject.FindWithTag ("currentWeapon");
		weaponSpriteRenderer = weapon.GetComponent<SpriteRenderer> ();
		// With no weapon set yet, as on the character creator's first run, this does nothing.
		updateWeapon ();
	}
	IEnumerator waitandload()
	{
		yield return new WaitForSeconds(2);
		setMaxHealth ();
		SceneManager.LoadScene ("Town01");
	}


	public void ApplyDamageP(int damage)
	{
		curHealth -= damage;
		if (curHealth <= 0) {
			// Started by name. Town01 loads, with health refilled, two seconds after health reaches zero.
			StartCoroutine ("waitandload");
		}
	}

	//change the players health bar to reflect the current health
	public void ChangeHealthBarp(int damage)
	{
		GameObject bar = GameObject.Find ("healthbarFullp");
		// The bar scale falls by 0.3 times the damage fraction, so with a max of 50, a hit of 1
		// shrinks it by 0.006.
		float remaining_health = bar.transform.localScale.x - ((damage / maxHealth) * .3f);
		bar.transform.localScale = new Vector3 (remaining_health, .3f, 1);
		if (curHealth <= 0) {
			bar.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	private void updateWeapon() {
		if (currentWeapon == null)
			return;
		if (currentWeapon.image == null) {
			Debug.Log ("Weapon image is null!");
			return;
		}
		weaponSpriteRenderer.sprite = currentWeapon.image;
	}

	public static float getHealth(){
		return curHealth;
	}

	public void setWeapon(WeaponStats newWeapon){
		currentWeapon = newWeapon;
		updateWeapon ();
	}

	public void setName(string newName){
		playerName = newName;
	}

	public void setVitality(int newVitality){
		vitality = newVitality;
		setMaxHealth();
	}

	private void setMaxHealth(){
		// For example, vitality 7 gives 70 max health.
		maxHealth = vitality * 10;
		curHealth = maxHealth;
	}

	public void setStrength(int newStrength){
		strength = newStrength;
	}

	public void setDefense(int newDefense){
		defense = newDefense;
	}

	public void setAgility(int newAgility){
		agility = newAgility;
	}

	public void setLuck(int newLuck){
		luck = newLuck;
	}

}
