/*
 * Sizes and places a legacy GUI icon near the right edge, keeping a fixed margin relative to
 * screen height at any aspect ratio.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UI_pointsIcon_script : MonoBehaviour {
	private Vector2 scaleOnRatio;
	private Transform myTrans;
	private float widthHeightRatio;

	public UI_pointsIcon_script() {
		scaleOnRatio = new Vector2(0.218f, 0.06f);
    }

	public virtual void Start() {
		myTrans = transform;
		SetScale();
		SetPosition();
    }

	public virtual void SetScale() {
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }

	public virtual void SetPosition() {
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		// The x position is measured back from the right edge of the viewport: at 16:9 it is 1
		// minus 0.102 divided by 1.778, about 0.943.
		float temp = 1 - 0.102f / widthHeightRatio;
		Vector3 theScale;
		theScale = transform.position;
		theScale.x = temp;
		transform.position = theScale;
    }

	public virtual void Main() {
		
	}
}
