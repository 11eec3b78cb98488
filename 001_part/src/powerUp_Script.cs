/*
 * When any collider enters this object's trigger, its parent is deactivated, which also
 * deactivates this object. No tag is checked.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class powerUp_Script : UnityEngine.MonoBehaviour
{
	public powerUp_Script()
	{
		
	}
	
	public virtual void  OnTriggerEnter(UnityEngine.Collider other)
	{
		base.gameObject.transform.parent.gameObject.SetActive(false);
	}
	
	public virtual void  Main()
	{
	}
}
