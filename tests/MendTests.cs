using System.Reflection;
using UnityEngine;
using Xunit;
using static JobTests;

// Each fails before its mend.
public class MendTests {

	[Fact]
	public void PlayerStatsWithNoWeaponYetDoesNothing () {
		FieldInfo weapon = typeof (PlayerStats).GetField ("currentWeapon", BindingFlags.NonPublic | BindingFlags.Static);
		weapon.SetValue (null, null);
		Load ("CharacterCreator");
		Assert.Equal (Scenes.weapons[0].image, Get<SpriteRenderer> ("playerWeapon").sprite);

		weapon.SetValue (null, null);
		Load ("Town01");
		Assert.Null (Get<SpriteRenderer> ("playerWeapon").sprite);
	}
}
