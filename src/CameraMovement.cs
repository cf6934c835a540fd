using UnityEngine;

public class CameraMovement : MonoBehaviour {

	//follow player
	public Transform follow;

	private Camera cam;

	// Use this for initialization
	void Start () {
		cam = GetComponent<Camera> ();
	}

	void Update () {

		//Half of screeen height for // 100 for number of pixels so it's scaled properly.
		cam.orthographicSize = Screen.height /100f/ 2f;

		if (follow) {

			// Each frame the camera covers 10% of the remaining gap. z of -10 keeps it in front of
			// the 2D scene.
			transform.position = Vector3.Lerp (transform.position,follow.position + new Vector3(0,0.08f, -10f),0.1f);

		}
	}
}
