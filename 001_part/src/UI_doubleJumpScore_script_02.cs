/*
 * Shows the player's creamSodaCount in a UI Text, finding the Alfred_Control_Script on the
 * Player-tagged object once. Writing in LateUpdate picks up changes made in any Update during the
 * same frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UI_doubleJumpScore_script_02 : MonoBehaviour
{
    private Alfred_Control_Script alfredScript;

    public virtual void Start()
    {
        alfredScript = (Alfred_Control_Script)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Alfred_Control_Script));
    }

    public virtual void LateUpdate()
    {
        GetComponent<Text>().text = alfredScript.creamSodaCount.ToString();
    }
}
