/*
 * Draws a legacy GUITexture play button on the menu. It scales to the aspect ratio and highlights
 * while pressed. A touch that ends on the button starts Play. Play shows introScreen, waits six
 * seconds and then loads the scene named in gamePlay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class UI_menu_playButton_script : MonoBehaviour {
	private Vector2 scaleOnRatio;
	private Transform myTrans;
	private float widthHeightRatio;
	public Texture2D altTexture;
	public Texture2D defaultTexture;
	public string gamePlay;
	public GameObject introScreen;

	public UI_menu_playButton_script() {
		scaleOnRatio = new Vector2(0.166f, 0.035f);
    }

	public virtual void Start() {
		myTrans = transform;
		SetScale();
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
			if(touches[i].phase == TouchPhase.Began) {
				if(GetComponent<GUITexture>().HitTest(touches[i].position)) GetComponent<GUITexture>().texture = altTexture;
			}
			if(touches[i].phase == TouchPhase.Ended){
				GetComponent<GUITexture>().texture = defaultTexture;
				// Each touch that ends on the button starts its own Play coroutine.
				if(GetComponent<GUITexture>().HitTest(touches[i].position)) StartCoroutine(Play());
			}
		}
	}

	public virtual IEnumerator Play() {
		introScreen.SetActive(true);
		// WaitForSeconds uses scaled time, so the delay stretches if Time.timeScale is below 1 and
		// stalls at 0.
		yield return new WaitForSeconds(6);
		Application.LoadLevel(gamePlay);
	}

	public virtual void Main() {
		
	}
}
