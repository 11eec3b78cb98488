/*
 * Stretches this background to the screen's aspect ratio: x scale stays fixed and y scale grows
 * with width divided by height.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UI_lite_nurse_docBackground_script : MonoBehaviour {
	private Vector2 scaleOnRatio;
	private Transform myTrans;
	private float widthHeightRatio;

	public UI_lite_nurse_docBackground_script() {
		scaleOnRatio = new Vector2(1.012f, 1.8f);
    }

	public virtual void Start() {
		myTrans = transform;
		SetScale();
    }

	public virtual void SetScale() {
		// Converting the width to float first makes the division floating point, so the ratio is
		// not truncated to a whole number.
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		// At 1920x1080 the ratio is about 1.778, giving a y scale of 1.8 times 1.778, about 3.2.
		myTrans.localScale = new Vector3(scaleOnRatio.x, scaleOnRatio.y * widthHeightRatio, 1);
    }

	public virtual void Main() {
		
	}
}
