/*
 * Each frame writes canisterCount.canistersDelay into this object's UI Text, so the label follows
 * that value.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UI_canisterCount_script : MonoBehaviour
{
    public virtual void Update()
    {
        GetComponent<Text>().text = canisterCount.canistersDelay.ToString();
    }
}
