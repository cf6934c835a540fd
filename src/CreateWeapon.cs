/*
 * Editor menu command that creates an empty WeaponStats asset at a fixed path, saves it and
 * selects it in the Project window.
 */
using UnityEngine;
using UnityEditor;

public class CreateWeapon {

	[MenuItem ("Assets/Create/New Weapon")]
	public static void MakeWeapon(){

		WeaponStats asset = ScriptableObject.CreateInstance<WeaponStats> ();

		AssetDatabase.CreateAsset (asset, "Assets/NewWeapon.asset");
		AssetDatabase.SaveAssets ();

		EditorUtility.FocusProjectWindow ();
		Selection.activeObject = asset;

	}

}
