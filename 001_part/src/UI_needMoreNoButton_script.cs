/*
 * Declines the paid continue: it banks this run's pills into the stored canister total, records
 * the score and a game-over flag, and loads the game-over scene.
 */
using UnityEngine;
using Soomla.Store;

[System.Serializable]
public class UI_needMoreNoButton_script : MonoBehaviour {
	public string gameOver;

	public virtual void No() {
		PlayerPrefs.SetInt("Canisters", PlayerPrefs.GetInt("Canisters") + Alfred_Control_Script.pillsCollected);
		PlayerPrefs.SetInt("gameOver", 1);
		PlayerPrefs.SetInt("Score", Alfred_Control_Script.pillsCollected);
		// Time scale carries across scene loads, so it is reset to 1 before loading.
		Time.timeScale = 1;
		Application.LoadLevel(gameOver);
	}

	public virtual void Main() {
		
	}
}
