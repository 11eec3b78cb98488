/*
 * Counts down three seconds in unscaled time before unpausing. timeStartCheck starts the countdown
 * if the player has not crashed. Otherwise it keeps time frozen while a diamond_panel object
 * exists, or resumes at once. Update shows the count; at three seconds it restores timeScale and
 * the player's audio, and go hides the text one second later.
 */
using System;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class resumeTimer : UnityEngine.MonoBehaviour
{
	private bool resume;
	
	private float timeStart;
	
	private float timeCount;
	
	private int reverseTimeCount;
	
	private UnityEngine.AudioSource playerAudio;
	
	public resumeTimer()
	{
		
	}
	
	public virtual void  Update()
	{
		if (resume)
		{
			// unscaledTime keeps advancing while timeScale is 0, which the paused countdown
			// depends on. Example: at 1.4 s the text shows floor(4 - 1.4) = 2.
			this.timeCount = UnityEngine.Time.unscaledTime - this.timeStart;
			this.reverseTimeCount = UnityEngine.Mathf.FloorToInt(4f - this.timeCount);
			this.GetComponent<UnityEngine.UI.Text>().text = this.reverseTimeCount.ToString();
			if (this.reverseTimeCount <= 0)
				this.GetComponent<UnityEngine.UI.Text>().text = "GO";
			if (this.timeCount >= 3f)
			{
				this.resume = false;
				UnityEngine.Time.timeScale = 1f;
				this.playerAudio = UnityEngine.GameObject.FindGameObjectWithTag("Player").GetComponent<UnityEngine.AudioSource>();
				this.playerAudio.UnPause();
				StartCoroutine_Auto(this.go());
			}
		}
	}
	
	public virtual void  timeStartCheck()
	{
		if (!Alfred_Control_Script.crashed)
		{
			base.gameObject.SetActive(true);
			resume = true;
			timeStart = UnityEngine.Time.unscaledTime;
		}
		else if (((bool) UnityEngine.GameObject.Find("diamond_panel")))
		{
			UnityEngine.Time.timeScale = 0;
		}
		else
		{
			UnityEngine.Time.timeScale = 1f;
			playerAudio = UnityEngine.GameObject.FindGameObjectWithTag("Player").GetComponent<UnityEngine.AudioSource>();
			this.playerAudio.UnPause();
		}
	}
	
	public virtual System.Collections.IEnumerator go()
	{
		// WaitForSeconds uses scaled time, which is already back to 1 when this runs.
		yield return new UnityEngine.WaitForSeconds(1.0F);
		this.GetComponent<UnityEngine.UI.Text>().text = " ";
		base.gameObject.SetActive(false);
	}
	
	public virtual void  Main()
	{
	}
}
