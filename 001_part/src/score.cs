/*
 * Shows the last run's Score from PlayerPrefs in this Text once, at scene start, or 0 if it was
 * never set.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class score : UnityEngine.MonoBehaviour
{
	public score()
	{
		
	}
	
	public virtual void  Start()
	{
		this.GetComponent<UnityEngine.UI.Text>().text = UnityEngine.PlayerPrefs.GetInt("Score").ToString();
	}
	
	public virtual void  Main()
	{
	}
}
