/*
 * Shows the diamond balance from the store inventory in this Text, reading it again every frame so
 * changes appear at once.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class keepGoing_diamonCount : UnityEngine.MonoBehaviour
{
	public keepGoing_diamonCount()
	{
		
	}
	
	public virtual void  Update()
	{
		this.GetComponent<UnityEngine.UI.Text>().text = Soomla.Store.StoreInventory.GetItemBalance("diamond_currency_ID").ToString();
	}
	
	public virtual void  Main()
	{
	}
}
