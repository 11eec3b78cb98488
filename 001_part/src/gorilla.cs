/*
 * Makes this object follow the Player-tagged object, copying its position and rotation each frame.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class gorilla : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject character;
	
	public gorilla()
	{
		
	}
	
	public virtual void  Start()
	{
		this.character = UnityEngine.GameObject.FindGameObjectWithTag("Player");
	}
	
	public virtual void  LateUpdate()
	{
		// LateUpdate runs after all Update calls, so this copies the player's final pose for the
		// frame.
		base.transform.position = character.transform.position;
		base.transform.rotation = character.transform.rotation;
	}
	
	public virtual void  Main()
	{
	}
}
