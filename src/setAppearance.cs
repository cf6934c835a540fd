/*
 * Applies the chosen face, head and leg sprites and a body tint to named child renderers. The
 * choices live in static fields, so an instance created after a scene load picks them up in Awake.
 * Setters only store a sprite and refresh must be called to show it, while addColor stores and
 * applies the tint at once.
 */
using UnityEngine;

public class setAppearance : MonoBehaviour {

	private static Sprite curFace;
	private static Sprite curHead;
	private static Sprite curLegs;

	/// <summary>
	/// The tint starts at white, with components in 0 to 1 as Color expects.
	/// </summary>
	private static float curRed = 1f;
	private static float curGreen = 1f;
	private static float curBlue = 1f;

	private SpriteRenderer head;
	private SpriteRenderer face;
	private SpriteRenderer body;
	private SpriteRenderer legR;
	private SpriteRenderer legL;
	private SpriteRenderer arm;
	private SpriteRenderer forearm;

	void Awake(){
		face = transform.FindChild ("face").gameObject.GetComponent<SpriteRenderer>();
		body = transform.FindChild ("body").gameObject.GetComponent<SpriteRenderer>();
		head = transform.FindChild ("head").gameObject.GetComponent<SpriteRenderer>();
		arm = transform.FindChild ("arm").gameObject.GetComponent<SpriteRenderer>();
		forearm = transform.FindChild ("forearm").gameObject.GetComponent<SpriteRenderer>();
		legR = transform.FindChild ("legR").gameObject.GetComponent<SpriteRenderer>();
		legL = transform.FindChild ("legL").gameObject.GetComponent<SpriteRenderer>();
		refresh ();
		addColor (curRed, curGreen, curBlue);
	}

	public void refresh(){
		face.sprite = curFace;
		head.sprite = curHead;
		// Both legs share one sprite.
		legR.sprite = curLegs;
		legL.sprite = curLegs;
	}

	public void addColor(float red, float green, float blue){
		curRed = red;
		curGreen = green;
		curBlue = blue;

		head.color = new Color (red, green, blue, 1);
		body.color = new Color (red, green, blue, 1);
		legR.color = new Color (red, green, blue, 1);
		legL.color = new Color (red, green, blue, 1);
		arm.color = new Color (red, green, blue, 1);
		forearm.color = new Color (red, green, blue, 1);
	}

	public void setFace(Sprite newFace){
		curFace = newFace;
	}

	public void setHead(Sprite newHead){
		curHead = newHead;
	}

	public void setLegs(Sprite newLegs){
		curLegs = newLegs;
	}
}
