/*
 * Quit adds the run's collected count to the saved canister total (40 plus 7 saves 47), stores
 * that count as the score, sets the game-over flag, resets the time scale and loads the gameOver
 * scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_Paused_menuButton_script_02 : MonoBehaviour
{
    public string gameOver;

    public virtual void Quit()
    {
        PlayerPrefs.SetInt("Canisters", ((int)(PlayerPrefs.GetInt("Canisters")) + Alfred_Control_Script.pillsCollected));
        PlayerPrefs.SetInt("Score", Alfred_Control_Script.pillsCollected);
        PlayerPrefs.SetInt("gameOver", 1);
        Time.timeScale = 1;
        Application.LoadLevel(gameOver);
    }
}
