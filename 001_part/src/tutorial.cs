/*
 * Shows at most one tutorial bubble when the scene starts. It picks the first of four PlayerPrefs
 * flags not yet set, freezes time and hides the pause button's image. The completion methods set
 * those flags. countdown shows the pause button again, starts the resume timer and turns on the
 * diamond timer check.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[Serializable]
public class tutorial : MonoBehaviour
{
    public GameObject drinksBubble, gorillaBubble, canistersBubble, pauseBtn, 
    nastasiaBubble, nastasiaGorillaBubble, docBubble, howToPlay;
    resumeTimer resumeTextScript;	

	public virtual void Start()
	{
		// Needs an object named resumeTimer_text that has a resumeTimer component, because
		// countdown uses this reference.
		resumeTextScript = (resumeTimer) GameObject.Find("resumeTimer_text").GetComponent(typeof(resumeTimer));

		// The checks run in order: howToPlay, canisters, drinks, gorilla. Once all four keys
		// exist, no bubble shows and time keeps running.
		if (!PlayerPrefs.HasKey("howToPlayTutorial"))
		{
			Time.timeScale = 0;
            howToPlay.SetActive(true);
            pauseBtn.GetComponent<Image>().enabled = false;
		}
		/* Every Start should check game for next bubble to trigger */
		else if (!PlayerPrefs.HasKey("canistersTutorial"))
		{
			Time.timeScale = 0;
            canistersBubble.SetActive(true);
            pauseBtn.GetComponent<Image>().enabled = false;
		}
		else if (!PlayerPrefs.HasKey("drinksTutorial"))
		{
			Time.timeScale = 0;
            drinksBubble.SetActive(true);
            pauseBtn.GetComponent<Image>().enabled = false;
		}
		else if (!PlayerPrefs.HasKey("gorillaTutorial"))
		{
			Time.timeScale = 0;
            gorillaBubble.SetActive(true);
            pauseBtn.GetComponent<Image>().enabled = false;
		}
	}
	/* Called by OK button */
	public void countdown()
	{
        pauseBtn.GetComponent<Image>().enabled = true;
		/* Bubble has disappeared, time to call the counterBeginning intervals */
		Time.timeScale = 0;
		resumeTextScript.timeStartCheck();
		UI_diamondTimer_script.timeCheck = true;
	}

	public void howToPlayComplete()
	{
		// Any stored value counts as done, since Start only checks HasKey.
		PlayerPrefs.SetInt("howToPlayTutorial", 1);
    }
    public void canistersComplete()
    {
        PlayerPrefs.SetInt("canistersTutorial", 1);
    }

	public void drinksComplete()
	{
		PlayerPrefs.SetInt("drinksTutorial", 1);
	}

	public void gorillaComplete()
	{
		PlayerPrefs.SetInt("gorillaTutorial", 1);
	}

	public void docComplete()
	{
		PlayerPrefs.SetInt("docTutorial", 1);
    }

    public void nastasiaComplete()
    {
        PlayerPrefs.SetInt("nastasiaTutorial", 1);
    }

    public void nastasiaGorillaComplete()
    {
        PlayerPrefs.SetInt("nastasiaGorillaTutorial", 1);
    }
}
