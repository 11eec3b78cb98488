/*
 * Starts the store purchase for the diamond pack that UI_needMoreText_script offered. It then sets
 * stopTimer and restores normal time scale.
 */
using UnityEngine;
using Soomla.Store;

[System.Serializable]
public class UI_needMoreYesButton_script : MonoBehaviour {
	[System.NonSerialized]
	public static bool stopTimer;

	static UI_needMoreYesButton_script() {
		
	}

	public virtual void checkPurchaseItem() {
		// Matches the offered amount to a store item id. Any other value buys nothing but still
		// sets the flag and time scale below.
		if(UI_needMoreText_script.diamondPurchaseAmount == "30") StoreInventory.BuyItem("diamonds_30_ID");
		else if(UI_needMoreText_script.diamondPurchaseAmount == "65") StoreInventory.BuyItem("diamonds_65_ID");
		else if(UI_needMoreText_script.diamondPurchaseAmount == "140") StoreInventory.BuyItem("diamonds_140_ID");
		else if(UI_needMoreText_script.diamondPurchaseAmount == "370") StoreInventory.BuyItem("diamonds_370_ID");
		else if(UI_needMoreText_script.diamondPurchaseAmount == "780") StoreInventory.BuyItem("diamonds_780_ID");
		stopTimer = true;
		Time.timeScale = 1;
	}

	public virtual void Main() {
		
	}
}
