/*
 * Draws a legacy GUITexture pause button anchored near the left edge and sized to the aspect
 * ratio. A release over it calls Pause. Pause toggles Time.timeScale between 0 and 1, swaps the
 * paused and in-game UI groups, and hides or shows this button's texture.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UI_pauseButton_script : MonoBehaviour {
	private Vector2 scaleOnRatio;
	private Transform myTrans;
	private float widthHeightRatio;
	/// <summary>
	/// While true, Update ignores touches on this button, so only a direct call to Pause can
	/// resume.
	/// </summary>
	public bool isPaused;
	public Texture2D altTexture;
	public Texture2D defaultTexture;
	public GameObject pausedGrp;
	public GameObject inGameUIGrp;

	public UI_pauseButton_script() {
		scaleOnRatio = new Vector2(0.056f, 0.042f);
    }

	public virtual void Start() {
		myTrans = transform;
		SetScale();
		SetPosition();
		defaultTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

	public virtual void SetScale() {
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }

	public virtual void SetPosition() {
		widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
		// GUITexture positions are in viewport units, 0 to 1. Dividing by the ratio keeps a
		// constant offset: at 16:9, x becomes 0.035 divided by 1.778, about 0.0197.
		float temp = 0.035f / widthHeightRatio;
		Vector3 theScale;
		theScale = transform.position;
		theScale.x = temp;
		transform.position = theScale;
    }

	public virtual void Pause() {
		bool _true = true;
		if(isPaused == _true){
			Time.timeScale = 1;
			isPaused = false;
			pausedGrp.SetActive(false);
			inGameUIGrp.SetActive(true);
			GetComponent<GUITexture>().enabled = true;
		}
		else{
			Time.timeScale = 0;
			isPaused = true;
			pausedGrp.SetActive(true);
			inGameUIGrp.SetActive(false);
			// Hiding the texture along with inGameUIGrp keeps the button off screen while the
			// paused group is shown.
			GetComponent<GUITexture>().enabled = false;
		}
	}

	public virtual void Update() {
		if(!isPaused){
			int i= 0;
			Touch[] touches= Input.touches;
			for(int touchCount = touches.Length; i< touchCount; i++) {
				if(touches[i].phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touches[i].position)) {
					GetComponent<GUITexture>().texture = altTexture;
				}
				if(touches[i].phase == TouchPhase.Ended){
					GetComponent<GUITexture>().texture = defaultTexture;
					if(GetComponent<GUITexture>().HitTest(touches[i].position)) Pause();
				}
			}
		}
	}

	public virtual void Main() {
		
	}
}
