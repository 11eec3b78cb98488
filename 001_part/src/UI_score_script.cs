/*
 * Shows the pill count in a legacy GUIText near the right edge. Start scales and positions it for
 * the aspect ratio, and Update rewrites the text from the static
 * Alfred_Control_Script.pillsCollected each frame.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UI_score_script : MonoBehaviour {
	private Vector2 scaleOnRatio;
	private Transform myTrans;
	private float widthHeightRatio;
	private Alfred_Control_Script alfredScript;

	public UI_score_script() {
		scaleOnRatio = new Vector2(0.22f, 0.22f);
    }

	public virtual void Start() {
		myTrans = transform;
		SetScale();
		SetPosition();
		alfredScript = ((Alfred_Control_Script)(GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Alfred_Control_Script))));
    }

	public virtual void SetScale() {
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }

	public virtual void SetPosition() {
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		// At 16:9 the right margin is 0.011 divided by 1.778, so x is about 0.994 in viewport
		// units.
		float temp = 1 - 0.011f / widthHeightRatio;
		Vector3 theScale;
		theScale = transform.position;
		theScale.x = temp;
		transform.position = theScale;
    }

	public virtual void Update() {
		// Read from the static field, so the text follows the count without using the cached
		// alfredScript.
		GetComponent<GUIText>().text = Alfred_Control_Script.pillsCollected.ToString();
    }

	public virtual void Main() {
		
	}
}
