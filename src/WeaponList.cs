/*
 * Holds weapon assets that shop buttons read by index from the Canvas.
 */
using UnityEngine;

public class WeaponList : MonoBehaviour {

	public WeaponStats[] weapons;

}
