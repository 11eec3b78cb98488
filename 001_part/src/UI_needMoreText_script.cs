/*
 * Builds the "need more diamonds" message every frame. It picks the smallest diamond pack that
 * covers the shortfall between the current continue cost and the player's balance.
 */
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using System;
using Soomla.Store;

[System.Serializable]
public class UI_needMoreText_script : MonoBehaviour {
	private int missDiamondAmmount;
	private string itemName;

	[NonSerialized]
	public static string diamondPurchaseAmount;
	private string diamondPurchasePrice;

	public virtual void Update() {
		// A shortfall of 0 or below falls into the first band and offers the 30 pack.
		missDiamondAmmount = UI_keepGoing_script.diamondAmount - StoreInventory.GetItemBalance("diamond_currency_ID");
		if(missDiamondAmmount == 1) itemName = "Diamond";
		else itemName = "Diamonds";
		// The bands meet without gaps, so exactly one branch applies. For example, a shortfall of
		// 40 is over 30 and under 66, so the 65 pack at $9.99 is offered.
		if(missDiamondAmmount < 31){
			diamondPurchaseAmount = "30";
			diamondPurchasePrice = "$4.99";
		}
		else if(missDiamondAmmount > 30 && missDiamondAmmount < 66){
			diamondPurchaseAmount = "65";
			diamondPurchasePrice = "$9.99";
		}
		else if(missDiamondAmmount > 65 && missDiamondAmmount < 141){
			diamondPurchaseAmount = "140";
			diamondPurchasePrice = "$19.99";
		}
		else if(missDiamondAmmount > 140 && missDiamondAmmount < 371) {
			diamondPurchaseAmount = "370";
			diamondPurchasePrice = "$49.99";
		}
		else if(missDiamondAmmount > 370){
			diamondPurchaseAmount = "780";
			diamondPurchasePrice = "$99.99";
		}
		// Example output for a shortfall of 1: "You need 1 more Diamond to get this
		// item.\nPurchase 30 for $4.99?"
		GetComponent<Text>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("You need ", missDiamondAmmount.ToString()), " more "), itemName), " to get this item.\nPurchase "), diamondPurchaseAmount), " for "), diamondPurchasePrice), "?");
    }

	public virtual void Main() {
		
	}
}
