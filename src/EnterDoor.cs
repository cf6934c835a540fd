using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Door trigger. The static spawn index outlives scene loads and tells the next scene where to
/// place the player.
/// </summary>
public class EnterDoor : MonoBehaviour {

	/**
	 * Name of the scene that the door takes you to
	 */
	public string sceneName;
	/**
	 * A reference to the player object. We get this to change their position to what we want it to be. It's usefull when you want to have the player 
	 * spawn in different locations in certain places.
	 */
	public GameObject player;
	/**
	 * Array of spawnPointsl we use to determine where the player should spawn in different instances.
	 */
	public Transform[] spawnPoint;
	/**
	 * Text representing the door, currently representing where it goes.
	 */
	public Text doorText;
	/**
	 * Index to calculate where the player should spawn.
	 */
	public static int spawnPointIndex = 3;

	/**
	 * When a new level is loaded, we use this function to change the player's position to match the spawnpoint index provided.
	 */
	void OnLevelWasLoaded()
	{
		// Runs after each scene load. spawnPoint needs at least spawnPointIndex + 1 entries, so 4
		// for index 3.
		player.transform.position = spawnPoint[spawnPointIndex].position;
	}

	/**
	 * What we want to do when a user gets close to a door.
	 * @param collider - the stored collider
	 */
	void OnTriggerEnter2D(Collider2D collider){
		// The tag is read from the door itself, not the entering collider. The index is set before
		// any entry check.
		if (CompareTag ("Church")) {
			spawnPointIndex = 0;
			Debug.Log ("The index is:" + spawnPointIndex);
		} else if (CompareTag ("Blacksmith")) {
			spawnPointIndex = 1;
			Debug.Log ("The index is:" + spawnPointIndex);
		} else if (CompareTag ("Arena")) {
			spawnPointIndex = 2;
			Debug.Log ("The index is:" + spawnPointIndex);
		} else if (CompareTag ("MainSpawn")) {
			spawnPointIndex = 3;
			Debug.Log ("The index is:" + spawnPointIndex);
		} 

		if (collider.CompareTag ("Player") && spawnPointIndex != 3) {
			doorText.text = "Press [F] to Enter";
			// This catches F only on the frame of entry. Later presses are handled in
			// OnTriggerStay2D.
			if (Input.GetKeyDown ("f")) {
				SceneManager.LoadScene (sceneName);
			}
		}
	}

	/**
	 * What we want to do when the user stands by the door, waiting to enter.
	 * @param collider.
	 */
	void OnTriggerStay2D(Collider2D collider){
		if (collider.tag == "Player" && spawnPointIndex != 3) {
			if (Input.GetKeyDown ("f")) {
				SceneManager.LoadScene (sceneName);
			}
		}
	}

	/**
	 * When the user exits the collider.
	 * @param collider.
	 */
	void OnTriggerExit2D(Collider2D collider){
		if (collider.tag == "Player") {
			doorText.text = string.Empty;
		}
	}
}
