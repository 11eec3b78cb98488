/*
 * Copies the static pill count into a UI Text component each frame, the uGUI counterpart of
 * UI_score_script.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UI_score_script_02 : MonoBehaviour {
	private Alfred_Control_Script alfredScript;
	
	public virtual void Start() {
		alfredScript = ((Alfred_Control_Script)(GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Alfred_Control_Script))));
	}
	
	public virtual void Update() {
		GetComponent<Text>().text = Alfred_Control_Script.pillsCollected.ToString();
    }
	
	public virtual void Main() {
		
	}
}
