/*
 * Runs a three-second countdown on a filled Image and ends the run when it empties, unless
 * UI_needMoreYesButton_script.stopTimer is set. The static timeCheck flag makes the next
 * LateUpdate take a fresh start time, and both Start and resetTimer set it. Unscaled time is used
 * so the clock keeps running even when the time scale is 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UI_diamondTimer_script : MonoBehaviour
{
    [NonSerialized]
    public static bool timeCheck;

    private float timeStart;

    public string gameOver;

    public virtual void Start()
    {
        timeCheck = true;
        UI_needMoreYesButton_script.stopTimer = false;
    }

    public virtual void LateUpdate()
    {
        if (timeCheck)
        {
            timeStart = Time.unscaledTime;
            timeCheck = false;
        }

        if (!UI_needMoreYesButton_script.stopTimer)
        {
            if (GetComponent<Image>().fillAmount > 0)
            {
                // For example, 1.5 seconds after the start the fill is 1 - 1.5/3 = 0.5.
                GetComponent<Image>().fillAmount = 1 - ((Time.unscaledTime - timeStart) / 3);
            }
            else
            {
                PlayerPrefs.SetInt("Canisters", ((int)(PlayerPrefs.GetInt("Canisters")) + Alfred_Control_Script.pillsCollected));
                PlayerPrefs.SetInt("gameOver", 1);
                PlayerPrefs.SetInt("Score", Alfred_Control_Script.pillsCollected);
                Time.timeScale = 1f;

                Application.LoadLevel(gameOver);
            }
        }
    }

    public virtual void resetTimer()
    {
        GetComponent<Image>().fillAmount = 1;
        timeCheck = true;
    }
}
