/*
 * Runs the paid continue after a crash and sets its escalating diamond cost. UseDiamond charges
 * diamondAmount diamonds through the store inventory, raises the next cost, resumes the player and
 * starts the resume timer. If the balance is too low, it opens needMorePanel instead.
 * diamondAmount is static, so UI_needMoreText_script reads the same value.
 */
using UnityEngine;
using Soomla.Store;

[System.Serializable]
public class UI_keepGoing_script : MonoBehaviour {
	private Alfred_Control_Script alfredScript;
	[System.NonSerialized]
	public static int diamondAmount;
	public GameObject needMorePanel;
	public GameObject resumeTimerObj;

	public virtual void Start() {
		alfredScript = ((Alfred_Control_Script)(GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Alfred_Control_Script))));
		// Resetting in Start makes the first continue in each scene load cost 1 diamond.
		diamondAmount = 1;
    }

	public virtual void UseDiamond() {
		// Clears the flag that UI_needMoreYesButton_script raises after a purchase attempt.
		UI_needMoreYesButton_script.stopTimer = false;
		if(StoreInventory.GetItemBalance("diamond_currency_ID") >= diamondAmount){
			StoreInventory.TakeItem("diamond_currency_ID", diamondAmount);
			increaseDiamonds();
			alfredScript.keepGoing();
			Alfred_Control_Script.crashed = false;
			// Time is frozen here; the resume timer is then started to count down before play
			// continues.
			Time.timeScale = 0;
			((resumeTimer)(resumeTimerObj.GetComponent(typeof(resumeTimer)))).timeStartCheck();
		}
		else needMorePanel.SetActive(true);
	}

	public virtual void increaseDiamonds() {
		// The cost doubles until it reaches 8, then rises by 4 each time, capped at 780: 1, 2, 4,
		// 8, 12, 16 and so on.
		if(diamondAmount < 8) diamondAmount *= 2;
		else diamondAmount += 4;
		if(diamondAmount > 780) diamondAmount = 780;
	}

	public virtual void Main() {
		
	}
}
