/*
 * Each frame writes diamondCount.diamondsDelay into this object's UI Text, so the label follows
 * that value.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UI_diamondCount_script : MonoBehaviour
{
    public virtual void Update()
    {
        GetComponent<Text>().text = diamondCount.diamondsDelay.ToString();
    }
}
