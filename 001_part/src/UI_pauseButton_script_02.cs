/*
 * Toggles a paused state. Pausing freezes time and pauses the player's AudioSource. Resuming only
 * clears the flag and sets UI_diamondTimer_script.timeCheck, leaving time scale and audio
 * untouched here.
 */
using UnityEngine;

[System.Serializable]
public class UI_pauseButton_script_02 : MonoBehaviour {
	public bool isPaused;

	private AudioSource playerAudio;

	public virtual void Pause() {
		bool _true = true;
		if(isPaused == _true){
			isPaused = false;
			UI_diamondTimer_script.timeCheck = true;
		}
		else{
			Time.timeScale = 0;
			isPaused = true;
			// Looked up on each pause, so the Player-tagged object must exist at that moment.
			playerAudio = GameObject.FindGameObjectWithTag("Player").GetComponent<AudioSource>();
			playerAudio.Pause();
		}
	}

	public virtual void Main() {
		
	}
}
