/*
 * Captions this Text from the last run: "New Top Dream" when Score beat the stored highScore, "My
 * Dream" otherwise, ties included.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class myDreamText : UnityEngine.MonoBehaviour
{
	public myDreamText()
	{
		
	}
	
	public virtual void  Start()
	{
		// This must run before highScore's Start raises the stored best, or a new record reads as
		// My Dream.
		if (UnityEngine.PlayerPrefs.GetInt("Score") > UnityEngine.PlayerPrefs.GetInt("highScore"))
			this.GetComponent<UnityEngine.UI.Text>().text = "New Top Dream";
		else
			this.GetComponent<UnityEngine.UI.Text>().text = "My Dream";
	}
	
	public virtual void  Main()
	{
	}
}
