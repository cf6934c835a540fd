using UnityEngine;

[System.Serializable]
public class WeaponStats : ScriptableObject {

	public string weaponName;
	public int cost;
	public string weaponDescription;
	public Sprite image;
	public float attackSpeed;
	public int damageMin;
	/// <summary>
	/// Damage rolls use the int Random.Range, so damageMax itself is never rolled.
	/// </summary>
	public int damageMax;
}
