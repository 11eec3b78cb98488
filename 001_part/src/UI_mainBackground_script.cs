/*
 * Scales a background so its width compensates for the aspect ratio, dividing the x factor by
 * width over height once at Start.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UI_mainBackground_script : MonoBehaviour {
	private Vector2 scaleOnRatio;
	private Transform myTrans;
	private float widthHeightRatio;

	public UI_mainBackground_script() {
		scaleOnRatio = new Vector2(0.79f, 1.012f);
    }

	public virtual void Start() {
		myTrans = transform;
		SetScale();
    }

	public virtual void SetScale() {
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		// At 1920x1080 the x scale is 0.79 divided by 1.778, about 0.444, while y stays 1.012.
		myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }

	public virtual void Main() {
		
	}
}
