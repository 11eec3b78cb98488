/*
 * Switches shop labels between a gold group and a diamond group. Each disable method hides its own
 * group and then shows the other, so after either call one group is visible. The enable methods
 * only show a group.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class shopDisableIcons : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] diamondTextArray;
	
	public UnityEngine.GameObject[] goldTextArray;
	
	public shopDisableIcons()
	{
		
	}
	
	public virtual void  disableGold()
	{
		int i = 0;
		UnityEngine.GameObject[] tempArray = goldTextArray;
		int tempArrayLength = ((System.Array) tempArray).Length;
		UnityEngine.GameObject ua;
		
		// Every slot must be assigned. A null entry throws partway through, and the other group is
		// then never shown.
		for (; i < tempArrayLength; i++)
		{
			ua = tempArray[i];
			ua.SetActive(false);
		}
		
		// Showing the diamond group here means a single call switches the display from gold to
		// diamonds.
		enableDiamonds();
	}
	
	public virtual void  disableDiamonds()
	{
		int i = 0;
		UnityEngine.GameObject[] tempArray = diamondTextArray;
		int tempArrayLength = ((System.Array) tempArray).Length;
		UnityEngine.GameObject ua;
		
		for (; i < tempArrayLength; i++)
		{
			ua = tempArray[i];
			ua.SetActive(false);
		}
		
		// Mirror of disableGold: hiding diamonds always brings the gold group back.
		enableGold();
	}
	
	public virtual void  enableGold()
	{
		int i = 0;
		UnityEngine.GameObject[] tempArray = goldTextArray;
		int tempArrayLength = ((System.Array) tempArray).Length;
		UnityEngine.GameObject ua;
		
		for (; i < tempArrayLength; i++)
		{
			ua = tempArray[i];
			ua.SetActive(true);
		}
	}
	
	public virtual void  enableDiamonds()
	{
		int i = 0;
		UnityEngine.GameObject[] tempArray = diamondTextArray;
		int tempArrayLength = ((System.Array) tempArray).Length;
		UnityEngine.GameObject ua;
		
		for (; i < tempArrayLength; i++)
		{
			ua = tempArray[i];
			ua.SetActive(true);
		}
	}
	
	public virtual void  Main()
	{
	}
}
