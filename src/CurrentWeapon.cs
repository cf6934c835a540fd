/*
 * Shows the assigned weapon's sprite on this object's SpriteRenderer and reapplies it every frame,
 * so a change of weapon shows at once; a missing image only logs.
 */
using UnityEngine;

public class CurrentWeapon : MonoBehaviour {

	public WeaponStats currentWeapon;

	private SpriteRenderer spriteRenderer;

	void Start () {
		spriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
		updateWeapon ();
	}

	void Update() {
		updateWeapon ();
	}

	private void updateWeapon(){

		if (currentWeapon.image == null) {
			Debug.Log ("A weapon image was not set properly! (it's NULL)");
			return;
		}

		spriteRenderer.sprite = currentWeapon.image;
	}

}
