/*
 * Shop entry for one weapon. Start finds the player's PlayerStats and the Canvas weapon list, then
 * fills the name, description and cost from entry weaponNumber, and a click equips that weapon.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponShopButton : MonoBehaviour {

	public PlayerStats stats;
	public int weaponNumber;
	public Text wepName;
	public Text description;
	public Text cost;
	private WeaponStats[] weapons;

	void Start () {
		stats = GameObject.Find ("Player").GetComponent<PlayerStats> ();
		weapons = GameObject.Find ("Canvas").GetComponent<WeaponList> ().weapons;

		setButton ();
	}

	// Update is called once per frame
	void Update () {

	}

	void setButton(){
		wepName.text = weapons [weaponNumber].weaponName;
		description.text = weapons [weaponNumber].weaponDescription;
		cost.text = weapons [weaponNumber].cost.ToString ();
	}

	public void OnClick(){
		stats.setWeapon (weapons [weaponNumber]);
	}
}
