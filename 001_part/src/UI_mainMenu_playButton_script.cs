/*
 * Handles the main menu Play button and can offer a free trial of a character the player doesn't
 * own. Play checks a counter stored in PlayerPrefs. Above 2, randomLockedChar collects characters
 * with a zero store balance and picks one at random. It shows that character's name and icon on
 * tryCharPanel in place of the play button. tryRandomChar records the choice in PlayerPrefs before
 * loading the game scene, and loadGame loads it without a trial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Soomla.Store;

[System.Serializable]
public class UI_mainMenu_playButton_script : MonoBehaviour {
	public string loading;
	public GameObject tryCharPanel;
	public Text tryCharText;
	public GameObject playBtn;
	public GameObject luluIcon;
	public GameObject dashIcon;
	public GameObject vsIcon;
	public GameObject igorIcon;
	public GameObject boltsIcon;
	private int tryChar;
	private Array chars;
	/// <summary>
	/// Never cleared, so a repeat call appends the same ids again.
	/// </summary>
	private Array lockedChars = new UnityScript.Lang.Array();
	[System.NonSerialized]
	private static string randomChar;
	private string randomCharName;
	
	public virtual void Play(){
		tryChar = PlayerPrefs.GetInt("tryChar");
		// A value of 2 or less, or no stored value (GetInt returns 0), skips the offer and loads
		// the game directly.
		if(tryChar > 2) randomLockedChar();
		else Application.LoadLevel(loading);
	}
	
	public virtual void randomLockedChar() {
		chars = new Array(new object[] {"lulu", "dash", "vs", "igor", "bolts"});
		foreach (string i in chars) {
			if(StoreInventory.GetItemBalance(i) == 0){
				lockedChars.Push(i);
			}
		}
		if(lockedChars.length > 0){
			// Random.Range with int arguments excludes the upper bound, so the index always falls
			// within the list.
			object picked = lockedChars[UnityEngine.Random.Range(0, lockedChars.length)];
			// Array elements are untyped objects, so the pick is converted to string before use.
			if(!(picked is string)) picked = RuntimeServices.Coerce(picked, typeof(string));
			randomChar = (string)picked;
			fixRandomCharName(randomChar);
			tryCharText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Try ", randomCharName), " for free!");
			playBtn.SetActive(false);
			tryCharPanel.SetActive(true);
		}
		else Application.LoadLevel(loading);
	}

	/// <summary>
	/// Maps a store id to its display name and turns on the matching icon. An unknown id changes
	/// neither.
	/// </summary>
	public virtual void fixRandomCharName(string charName) {
		if(charName == "lulu"){
			randomCharName = "Lulu";
			luluIcon.SetActive(true);
		}
		else if(charName == "dash") {
			randomCharName = "Dash";
			dashIcon.SetActive(true);
		}
		else if(charName == "vs") {
			randomCharName = "VS";
			vsIcon.SetActive(true);
		}
		else if(charName == "igor") {
			randomCharName = "Igor";
			igorIcon.SetActive(true);
		}
		else if(charName == "bolts") {
			randomCharName = "Bolts";
			boltsIcon.SetActive(true);
		}
	}

	public virtual void loadGame() {
		Application.LoadLevel(loading);
	}

	public virtual void tryRandomChar() {
		// Resets the offer counter to 0, so the next Play loads directly until the counter passes
		// 2 again.
		PlayerPrefs.SetInt("tryChar", 0);
		PlayerPrefs.SetInt("allowRandomLockedChar", 1);
		PlayerPrefs.SetString("randomLockedChar", randomChar);
		Application.LoadLevel(loading);
	}

	public virtual void Main() {
		
	}
}
