#if UNITY_EDITOR
using UnityEditor.Callbacks;
#endif
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Health holder. Max health is copied from the starting current health in Start.
/// </summary>
public class Collisions : MonoBehaviour {

	//Player Health
	public float playerCurrentHealth = 10;
	public float playerMaxHealth;
	public WeaponStats[] weapons;
	public int currentWeapon;

	//HealthBar
	public Image healthBar;
	public Text healthBarText;


	void Start () {

		playerMaxHealth = playerCurrentHealth;
		healthBarText.text = ((int)playerCurrentHealth) + "/" + playerMaxHealth;

	}

	void Update () {

		if (playerCurrentHealth <= 0)
			Death ();

		healthBar.fillAmount = playerCurrentHealth / playerMaxHealth;
		healthBarText.text = ((int)playerCurrentHealth) + "/" + playerMaxHealth;

	}

	void OnTriggerEnter2D(Collider2D col){

		if (this.tag == "Weapon")
			return;

		playerCurrentHealth -= Random.Range (weapons[currentWeapon].damageMin, weapons[currentWeapon].damageMax + 1);

	}


	void Death(){

		if (this.tag == "Player") {
			SceneManager.LoadScene ("mainScene1");
		} else {
			Destroy (this.gameObject);
		}
	}
}
