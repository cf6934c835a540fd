// The host example: plays the engine's part for the scripts in src/. It starts in mainScene1 and
// turns typed commands, one a line, into frames, input, contacts and clicks (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEditor;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {

	public static void Main () {
		Scenes.Register ();
		UnityEngine.Random.InitState (1);
		// Goes through Run like a typed command, so the transcript starts with the echoed "> scene
		// mainScene1" line.
		Run ("scene mainScene1");
		string line;
		// Console.ReadLine gives null at the end of input, which ends the loop just as quit does.
		while ((line = Console.ReadLine ()) != null)
			try {
				if (!Run (line))
					break;
			} catch (ArgumentException mistake) {
				// Only ArgumentException is reported and skipped: an unknown object name from
				// Find, an unknown key from Enum.Parse, or an unknown scene from the engine; any
				// other exception, such as a FormatException from a bad number or an index error
				// from a missing word, leaves Main.
				Say (mistake.Message);
			}
	}

	// Runs one command; false on quit. A mistyped name is an ArgumentException.
	public static bool Run (string line) {
		// RemoveEmptyEntries lets words be separated by several spaces; a blank line gives no
		// words and is skipped below.
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		Console.WriteLine ("> " + line);
		if (word.Length == 0 || word[0].StartsWith ("#"))
			return true;
		switch (word[0]) {
		case "scene":
			SceneManager.LoadScene (word[1]);
			// LoadScene only records the name, so the first frame still runs the old scene and
			// builds the new one at its end, and the second gives the new objects Start and
			// Update; an unknown name throws from that first frame and leaves the old scene in
			// place.
			Engine.Frame ();
			Engine.Frame ();
			Say ("loaded " + word[1] + " and ran a frame");
			break;
		case "frames":
			for (int i = 0; i < int.Parse (word[1]); i++)
				Engine.Frame ();
			Say ("ran " + word[1] + " frames; scene " + SceneManager.GetActiveScene ().name);
			break;
		case "axis":
			Input.SetAxis (word[1], Number (word[2]));
			Say ("holding " + word[1] + " at " + word[2]);
			break;
		case "key":
			Input.Press (Enum.Parse<KeyCode> (word[1], true));
			Say ("pressed " + word[1]);
			break;
		case "release":
			Input.Release (Enum.Parse<KeyCode> (word[1], true));
			Say ("released " + word[1]);
			break;
		case "send":
			// The fourth word is tried as int, then as an invariant-culture float, else kept as
			// text: "3" gives 3, "0.5" gives 0.5f, "red" stays a string; with no fourth word the
			// value is null.
			object value = word.Length < 4 ? null : int.TryParse (word[3], out int whole) ? whole : float.TryParse (word[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float part) ? part : (object)word[3];
			// RequireReceiver makes the engine throw MissingMethodException when no component has
			// the method.
			Find (word[1]).SendMessage (word[2], value, SendMessageOptions.RequireReceiver);
			Say ("sent " + word[2] + " to " + word[1]);
			break;
		case "place":
			Find (word[1]).transform.position = new Vector3 (Number (word[2]), Number (word[3]), 0);
			Say ("placed " + word[1] + " at " + Find (word[1]).transform.position);
			break;
		case "trigger":
			// The third word names the phase, so "trigger A B Enter" calls OnTriggerEnter2D on A
			// with B's Collider2D.
			Find (word[1]).SendMessage ("OnTrigger" + word[3] + "2D", Find (word[2]).GetComponent<Collider2D> (), SendMessageOptions.DontRequireReceiver);
			Say (word[1] + " got OnTrigger" + word[3] + "2D from " + word[2]);
			break;
		case "collide":
			// Pairs registered through Physics2D.IgnoreCollision get no message, only this report.
			if (Physics2D.GetIgnoreCollision (Find (word[1]).GetComponent<Collider2D> (), Find (word[2]).GetComponent<Collider2D> ())) {
				Say ("Physics2D ignores " + word[1] + " and " + word[2]);
				break;
			}
			Find (word[1]).SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = Find (word[2]) }, SendMessageOptions.DontRequireReceiver);
			Say (word[1] + " got OnCollisionEnter2D from " + word[2]);
			break;
		case "menu":
			CreateWeapon.MakeWeapon ();
			Say ("selected " + Selection.activeObject.GetType ().Name + " " + Selection.activeObject.name + " at " + AssetDatabase.GetAssetPath (Selection.activeObject));
			break;
		case "show":
			// DeclaredOnly lists just the fields each component's own class declares, so inherited
			// ones such as gameObject or enabled are left out; static fields are listed too.
			foreach (Component component in Find (word[1]).components)
				foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
					Say (component.GetType ().Name + "." + field.Name + " = " + Format (field.GetValue (component)));
			Say ("scene " + SceneManager.GetActiveScene ().name);
			break;
		case "quit":
			return false;
		default:
			Say ("unknown command " + word[0]);
			break;
		}
		return true;
	}

	static void Say (string text) {
		Console.WriteLine ("  " + text);
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name) {
		return GameObject.Find (name) ?? throw new ArgumentException ("no object named " + name);
	}

	static string Format (object value) {
		// The implicit bool of UnityEngine.Object makes destroyed objects print as null.
		if (value is UnityEngine.Object unity)
			return unity ? unity.name : "null";
		// Strings are enumerable, so they are excluded here; other collections print their items
		// recursively, e.g. the weapons array as [Sword, Axe, Spear].
		if (value is IEnumerable items && !(value is string))
			return "[" + string.Join (", ", items.Cast<object> ().Select (Format)) + "]";
		return value == null ? "null" : value.ToString ();
	}
}
