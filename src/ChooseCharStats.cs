/*
 * Point-buy stat allocation for the character creator: five stats start at 5 with a pool of 10
 * unallocated points, and each inc_ or dec_ button moves one point between a stat and the pool.
 * After every change the labels are redrawn, and all stats plus the starting weapon are pushed to
 * the PlayerStats component on CharacterDisplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseCharStats : MonoBehaviour {

	public WeaponStats startingWeapon;

	public Text vitText;
	public Text strText;
	public Text defText;
	public Text agiText;
	public Text lucText;
	public Text unalocText;

	private string playerName;
	private int vitality;
	private int strength;
	private int defense;
	private int agility;
	private int luck;
	private int unallocated;

	private PlayerStats stats;

	// Use this for initialization
	void Start () {
		vitality = 5;
		strength = 5;
		defense = 5;
		agility = 5;
		luck = 5;
		unallocated = 10;
		stats = GameObject.Find ("CharacterDisplay").GetComponent<PlayerStats>();
		updateScore ();
		// Pushing the stats here also sets max and current health, because setVitality recomputes
		// health from vitality.
		setStats ();
	}

	public void setStats(){
		stats.setVitality (vitality);
		stats.setStrength (strength);
		stats.setDefense (defense);
		stats.setAgility (agility);
		stats.setLuck (luck);
		stats.setWeapon (startingWeapon);
	}

	private void updateScore(){
		unalocText.text = "Unallocated: " + unallocated;
		vitText.text = "Vitality: " + vitality;
		strText.text = "Strength: " + strength;
		defText.text = "Defense: " + defense;
		agiText.text = "Agility: " + agility;
		lucText.text = "Luck: " + luck;
	}

	public void inc_vit(){
		// The pool never goes below 0, and every move conserves the total, so the stats plus the
		// pool always sum to 35.
		if (unallocated > 0) {
			unallocated--;
			vitality++;
			updateScore ();
			setStats ();
		}
	}

	public void inc_str(){
		if (unallocated > 0) {
			unallocated--;
			strength++;
			updateScore ();
			setStats ();
		}
	}

	public void inc_def(){
		if (unallocated > 0) {
			unallocated--;
			defense++;
			updateScore ();
			setStats ();
		}
	}

	public void inc_agi(){
		if (unallocated > 0) {
			unallocated--;
			agility++;
			updateScore ();
			setStats ();
		}
	}

	public void inc_luc(){
		if (unallocated > 0) {
			unallocated--;
			luck++;
			updateScore ();
			setStats ();
		}
	}

	public void dec_str(){
		// A stat never drops below 1, so at 1 the click does nothing; a stat at 5 allows four
		// decrements.
		if (strength > 1) {
			strength--;
			unallocated++;
			updateScore ();
			setStats ();
		}
	}

	public void dec_vit(){
		if (vitality > 1) {
			vitality--;
			unallocated++;
			updateScore ();
			setStats ();
		}
	}

	public void dec_def(){
		if (defense > 1) {
			defense--;
			unallocated++;
			updateScore ();
			setStats ();
		}
	}

	public void dec_agi(){
		if (agility > 1) {
			agility--;
			unallocated++;
			updateScore ();
			setStats ();
		}
	}

	public void dec_luc(){
		if (luck > 1) {
			luck--;
			unallocated++;
			updateScore ();
			setStats ();
		}
	}
}
