using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Button handlers. Each scene name must match a scene added to the build.
	/// </summary>
	public void OnClickPlay(){

		SceneManager.LoadScene ("CharacterCreator");

	}

	public void OnClickDone(){

		SceneManager.LoadScene ("Town01");

	}
}
