/*
 * Each frame writes the static UI_keepGoing_script.diamondAmount into this object's UI Text,
 * keeping the label in step.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UI_diamondAmount_script : MonoBehaviour
{
    public virtual void Update()
    {
        GetComponent<Text>().text = UI_keepGoing_script.diamondAmount.ToString();
    }
}
