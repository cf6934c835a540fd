/*
 * Character-creator controls that cycle head, face and leg sprites through inspector arrays and
 * set a shared tint from three sliders. Each change goes to the setAppearance component on the
 * CharacterDisplay object. Button handlers advance an index, wrap past the last entry to 0, and
 * then call updateLooks, which sets all three sprites and refreshes.
 */
using UnityEngine;

public class ChooseCharLook : MonoBehaviour {

	public Sprite[] headOptions;
	public Sprite[] faceOptions;
	public Sprite[] legOptions;

	public float red;
	public float green;
	public float blue;

	private int curHead;
	private int curFace;
	private int curLegs;
	private setAppearance playerLooks;

	// Use this for initialization
	void Start () {
		playerLooks = GameObject.Find ("CharacterDisplay").GetComponent<setAppearance> ();
		curFace = 0;
		curHead = 0;
		curLegs = 0;
		// Start does not send these to addColor; only a slider change does.
		red = 128f;
		green = 128f;
		blue = 128f;

		updateLooks ();
	}

	/*==================
	 *ONCLICK METHODS
	 *=================*/

	public void updateLooks(){
		playerLooks.setFace (faceOptions[curFace]);
		playerLooks.setHead (headOptions [curHead]);
		playerLooks.setLegs (legOptions [curLegs]);
		playerLooks.refresh ();
	}

	public void nextFace(){
		// With four faces, index 3 wraps to 0 on the next click.
		if (curFace >= faceOptions.Length-1) {
			curFace = 0;
		} else {
			curFace++;
		}
		updateLooks ();
	}

	public void nextHead(){
		if (curHead >= headOptions.Length - 1) {
			curHead = 0;
		} else {
			curHead++;
		}
		updateLooks ();
	}

	public void nextLegs(){
		if (curLegs >= legOptions.Length - 1) {
			curLegs = 0;
		} else {
			curLegs++;
		}
		updateLooks ();
	}

	/*==================
	 *ONSLIDER METHODS
	 *=================*/

	public void setRed(float newValue){
		red = newValue;
		playerLooks.addColor (red, green, blue);
	}

	public void setGreen(float newValue){
		green = newValue;
		playerLooks.addColor (red, green, blue);
	}

	public void setBlue(float newValue){
		blue = newValue;
		playerLooks.addColor (red, green, blue);
	}
}
