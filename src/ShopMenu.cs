using UnityEngine.SceneManagement;
using UnityEngine;

public class ShopMenu : MonoBehaviour {
	public string sceneName;

	// Update is called once per frame
	void Update () {
		// Any F press loads the scene. There is no trigger or range check.
		if (Input.GetKeyDown ("f")) {
			SceneManager.LoadScene (sceneName);
		}
	}
}
