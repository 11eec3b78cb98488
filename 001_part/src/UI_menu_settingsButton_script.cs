/*
 * Draws a legacy GUITexture settings button. It scales to the screen ratio, highlights while
 * pressed, and on release over it swaps the menu group for the settings group.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UI_menu_settingsButton_script : MonoBehaviour {
	private Vector2 scaleOnRatio;
	private Transform myTrans;
	private float widthHeightRatio;
	public Texture2D altTexture;
	public Texture2D defaultTexture;
	public GameObject settings;
	public GameObject menuGrp;

	public UI_menu_settingsButton_script() {
		scaleOnRatio = new Vector2(0.166f, 0.035f);
    }

	public virtual void Start() {
		myTrans = transform;
		SetScale();
		// Captured after scaling so every ended touch restores the starting texture.
		defaultTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

	public virtual void SetScale() {
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }

	public virtual void Update() {
		int i= 0;
		Touch[] touches= Input.touches;
		for(int touchCount = touches.Length; i< touchCount; i++) {
			if(touches[i].phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touches[i].position)) GetComponent<GUITexture>().texture = altTexture;
			if(touches[i].phase == TouchPhase.Ended){
				// Restored on any ended touch, so a finger lifted elsewhere also clears the
				// highlight.
				GetComponent<GUITexture>().texture = defaultTexture;
				if(GetComponent<GUITexture>().HitTest(touches[i].position)) {
					menuGrp.SetActive(false);
					settings.SetActive(true);
				}
			}
		}
	}

	public virtual void Main() {
		
	}
}
