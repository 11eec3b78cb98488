/*
 * When the scene starts, this raises the stored highScore if the last run's Score beat it, then
 * shows the best in this object's Text. Only a new personal best goes to the leaderboard, under
 * the stored name.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class highScore : UnityEngine.MonoBehaviour
{
	private dreamloLeaderBoard dl;
	
	public highScore()
	{
		
	}
	
	public virtual void  Start()
	{
		if (UnityEngine.PlayerPrefs.GetInt("Score") > UnityEngine.PlayerPrefs.GetInt("highScore"))
		{
			UnityEngine.PlayerPrefs.SetInt("highScore", UnityEngine.PlayerPrefs.GetInt("Score"));
			dl = ((dreamloLeaderBoard) UnityEngine.GameObject.Find("dreamloPrefab").GetComponent(typeof(dreamloLeaderBoard)));
			dl.AddScore(UnityEngine.PlayerPrefs.GetString("name"), UnityEngine.PlayerPrefs.GetInt("highScore"));
		}
		// highScoreFriends is tracked on its own and is never submitted here.
		if (UnityEngine.PlayerPrefs.GetInt("Score") > UnityEngine.PlayerPrefs.GetInt("highScoreFriends"))
			UnityEngine.PlayerPrefs.SetInt("highScoreFriends", UnityEngine.PlayerPrefs.GetInt("Score"));
		this.GetComponent<UnityEngine.UI.Text>().text = UnityEngine.PlayerPrefs.GetInt("highScore").ToString();
	}
	
	public virtual void  Main()
	{
	}
}
