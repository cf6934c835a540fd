// A stand-in for Unity's UI and scene modules and for the Unity editor, not Unity.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public float fillAmount = 1;
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		// The load happens at the end of the frame.
		public static void LoadScene (string sceneName) { Engine.pendingScene = sceneName; }
		public static Scene GetActiveScene () { return new Scene { name = Engine.activeScene }; }
	}
}

namespace UnityEditor {

	[System.AttributeUsage (System.AttributeTargets.Method)]
	public class MenuItem : System.Attribute {
		public MenuItem (string itemName) { }
	}

	public static class AssetDatabase {
		static Dictionary<Object, string> paths = new Dictionary<Object, string> ();

		// Names the object after its file, as the editor does.
		public static void CreateAsset (Object asset, string path) {
			asset.name = System.IO.Path.GetFileNameWithoutExtension (path);
			paths[asset] = path;
		}

		public static void SaveAssets () { }
		public static string GetAssetPath (Object asset) { return paths.GetValueOrDefault (asset); }
	}

	public static class EditorUtility {
		public static void FocusProjectWindow () { }
	}

	public static class Selection {
		public static Object activeObject;
	}
}
