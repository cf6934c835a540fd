// The host example's scenes: each builds the objects that its scene file would hold, with the
// names, tags, children and serialized values that the scripts in src/ look up.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Made once and shared by every scene build, so tests can compare a renderer's sprite with
	/// weapons[i].image by reference; indexes 0, 1 and 2 are Sword, Axe and Spear. As
	/// ScriptableObjects they are not in the engine's object list, so scene loads never destroy
	/// them.
	/// </summary>
	public static readonly WeaponStats[] weapons = {
		Weapon ("Sword", 10, "A plain blade.", 2, 5),
		Weapon ("Axe", 25, "Heavy and slow.", 3, 7),
		Weapon ("Spear", 40, "Long reach.", 1, 9),
	};

	public static void Register () {
		// Reassigning the same keys is harmless, which lets the tests call this before every load.
		Engine.scenes["mainScene1"] = () => Make ("MainMenu").AddComponent<MainMenu> ();
		Engine.scenes["CharacterCreator"] = CharacterCreator;
		Engine.scenes["Town01"] = Town;
		Engine.scenes["Blacksmith"] = Blacksmith;
		// The church has one door, tagged Church, that leads back to Town01.
		Engine.scenes["Church"] = () => Doors (Character ("Player", "Player"), "Town01", "Church");
		Engine.scenes["Arena"] = Arena;
	}

	// CharacterDisplay comes before the Canvas that sets its stats.
	static void CharacterCreator () {
		Character ("CharacterDisplay", "Untagged");
		GameObject canvas = Make ("Canvas");
		// AddComponent runs Awake at once, so fields assigned after it, here and in the builders
		// below, are first seen by Start, not by Awake.
		ChooseCharLook look = canvas.AddComponent<ChooseCharLook> ();
		// Three heads, two faces and two leg sprites, so cycling wraps after three and after two
		// steps.
		look.headOptions = new[] { Blank ("head0"), Blank ("head1"), Blank ("head2") };
		look.faceOptions = new[] { Blank ("face0"), Blank ("face1") };
		look.legOptions = new[] { Blank ("legs0"), Blank ("legs1") };
		ChooseCharStats stats = canvas.AddComponent<ChooseCharStats> ();
		stats.startingWeapon = weapons[0];
		stats.vitText = Label ("vitText");
		stats.strText = Label ("strText");
		stats.defText = Label ("defText");
		stats.agiText = Label ("agiText");
		stats.lucText = Label ("lucText");
		stats.unalocText = Label ("unalocText");
		// The Canvas carries three behaviours, and SendMessage reaches every one of them that
		// declares the named method.
		canvas.AddComponent<MainMenu> ();
	}

	static void Town () {
		GameObject player = Character ("Player", "Player");
		// With speed 3, the tests expect axes of -1 and 1 to give a velocity of (-3, 3).
		Serialize (player.AddComponent<PlayerMovement> (), "speed", 3f);
		GameObject camera = Make ("Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraMovement> ().follow = player.transform;
		// A null scene makes each door lead to the scene its tag names: ChurchDoor to Church,
		// BlacksmithDoor to Blacksmith, ArenaDoor to Arena.
		Doors (player, null, "Church", "Blacksmith", "Arena");
	}

	static void Blacksmith () {
		Character ("Player", "Player");
		Make ("Canvas").AddComponent<WeaponList> ().weapons = weapons;
		// Button i shows weapons[i]; the index in each label's name lets the tests find
		// WeaponName1 and the like.
		for (int i = 0; i < weapons.Length; i++) {
			WeaponShopButton button = Make ("WeaponButton" + i).AddComponent<WeaponShopButton> ();
			button.weaponNumber = i;
			button.wepName = Label ("WeaponName" + i);
			button.description = Label ("WeaponDescription" + i);
			button.cost = Label ("WeaponCost" + i);
		}
		Make ("ShopMenu").AddComponent<ShopMenu> ().sceneName = "Town01";
	}

	static void Arena () {
		GameObject player = Character ("Player", "Player");
		Serialize (player.AddComponent<ArenaCombatControl> (), "speed", 5f);
		// The enemy starts at x = 4, to the right of the player at the origin.
		GameObject enemy = Make ("Enemy", "Enemy", 4);
		enemy.AddComponent<Rigidbody2D> ();
		enemy.AddComponent<Animator> ();
		enemy.AddComponent<Collider2D> ();
		enemy.AddComponent<EnemyAI> ();
		enemy.AddComponent<EnemyAttack> ();
		Collisions health = enemy.AddComponent<Collisions> ();
		health.weapons = weapons;
		health.healthBar = Make ("enemyHealthBar").AddComponent<Image> ();
		health.healthBarText = Label ("enemyHealthText");
		// The enemy's weapon is a child at the same x, with its own collider and renderer, and
		// holds the Axe.
		GameObject weapon = Make ("weapon", "Untagged", 4, 0, enemy.transform);
		weapon.AddComponent<Collider2D> ();
		weapon.AddComponent<SpriteRenderer> ();
		weapon.AddComponent<CurrentWeapon> ().currentWeapon = weapons[1];
		// Both bars start 0.3 wide; the tests expect 0.27 at 9 of 10 health, i.e. 0.3 × 9/10.
		foreach (string bar in new[] { "healthbarFullp", "healthbarFulle" }) {
			GameObject made = Make (bar);
			made.AddComponent<SpriteRenderer> ();
			made.transform.localScale = new Vector3 (0.3f, 0.3f, 1);
		}
		// Ground is tagged lowercase "ground" and sits at y = -1.
		Make ("Ground", "ground", 0, -1).AddComponent<Collider2D> ();
		Doors (player, "Town01", "Arena");
	}

	// The body parts that setAppearance looks up, a weapon tagged currentWeapon, and the stats.
	static GameObject Character (string name, string tag) {
		GameObject character = Make (name, tag);
		character.AddComponent<Rigidbody2D> ();
		character.AddComponent<Animator> ();
		character.AddComponent<Collider2D> ();
		// Each part is a child with a SpriteRenderer, found later by its name.
		foreach (string part in new[] { "face", "body", "head", "arm", "forearm", "legR", "legL" })
			Make (part, "Untagged", 0, 0, character.transform).AddComponent<SpriteRenderer> ();
		Make ("playerWeapon", "currentWeapon", 0, 0, character.transform).AddComponent<SpriteRenderer> ();
		// The parts and the weapon are made first, so they already exist when setAppearance and
		// PlayerStats run Awake here.
		character.AddComponent<setAppearance> ();
		character.AddComponent<PlayerStats> ();
		return character;
	}

	// One door per tag, to scene or else to the scene its tag names, with four spawn points and a label.
	static void Doors (GameObject player, string scene, params string[] tags) {
		// Four spawn points at x = i × 4 - 6, i.e. -6, -2, 2 and 6, all at y = -2; every door
		// shares this array and the one label.
		Transform[] spawns = new Transform[4];
		for (int i = 0; i < spawns.Length; i++)
			spawns[i] = Make ("spawn" + i, "Untagged", i * 4 - 6, -2).transform;
		Text label = Label ("doorText");
		foreach (string tag in tags) {
			EnterDoor door = Make (tag + "Door", tag).AddComponent<EnterDoor> ();
			door.sceneName = scene ?? tag;
			door.player = player;
			door.spawnPoint = spawns;
			door.doorText = label;
		}
	}

	static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0, Transform parent = null) {
		GameObject made = new GameObject (name);
		made.tag = tag;
		made.transform.position = new Vector3 (x, y, 0);
		// The implicit bool of Object treats a null parent as false, so top-level objects stay
		// unparented; the position set above is kept as it is either way.
		if (parent)
			made.transform.parent = parent;
		return made;
	}

	static Text Label (string name) {
		return Make (name).AddComponent<Text> ();
	}

	static Sprite Blank (string name) {
		// Each call makes a distinct instance, so sprite checks compare identity, not only the
		// name.
		return new Sprite { name = name };
	}

	// A [SerializeField] private field, set as the engine's loader does.
	static void Serialize (object target, string field, object value) {
		// Private fields of base classes are not found; a misspelled name makes GetField return
		// null, and SetValue then throws NullReferenceException.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);
	}

	static WeaponStats Weapon (string name, int cost, string description, int damageMin, int damageMax) {
		WeaponStats weapon = ScriptableObject.CreateInstance<WeaponStats> ();
		// name and weaponName hold the same text, and the sprite is named after it, e.g.
		// SwordSprite.
		weapon.name = weapon.weaponName = name;
		weapon.cost = cost;
		weapon.weaponDescription = description;
		weapon.image = Blank (name + "Sprite");
		weapon.attackSpeed = 1;
		weapon.damageMin = damageMin;
		weapon.damageMax = damageMax;
		return weapon;
	}
}
