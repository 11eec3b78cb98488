/*
 * Loading scene: picks the next scene from the gameOver pref and loads it asynchronously, filling
 * the loading panel image with the load's progress.
 */
using System;
using System.Collections;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class loadLevel : UnityEngine.MonoBehaviour
{
	public string gamePlay;
	
	public string mainMenu;
	
	public UnityEngine.GameObject loadingPanel;
	
	public loadLevel()
	{
		
	}
	
	public virtual System.Collections.IEnumerator Start()
	{
		// Two empty frames let this scene draw before the load starts.
		yield return null;
		yield return null;
		// A missing key or 0 loads the run scene. Any other value, such as the 1 set after a game
		// over, loads the menu scene.
		if (UnityEngine.PlayerPrefs.GetInt("gameOver") == 0 || !UnityEngine.PlayerPrefs.HasKey("gameOver"))
			yield return StartCoroutine_Auto(this.loadGame(this.gamePlay));
		else
			yield return StartCoroutine_Auto(this.loadGame(this.mainMenu));
	}
	
	public virtual IEnumerator loadGame(string levelToLoad)
	{
		UnityEngine.AsyncOperation async = UnityEngine.Application.LoadLevelAsync(levelToLoad);
		while (!async.isDone)
		{
			((UnityEngine.UI.Image) this.loadingPanel.GetComponent(typeof(UnityEngine.UI.Image))).fillAmount = async.progress;
			yield return null;
		}
	}
	
	public virtual void  Main()
	{
	}
}
