/*
 * Each frame shows the store balance of the gorilla item from Soomla with an x in front, for
 * example x3.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UI_gorillaCount_script : MonoBehaviour
{
    public virtual void Update()
    {
        GetComponent<Text>().text = RuntimeServices.op_Addition("x", Soomla.Store.StoreInventory.GetItemBalance("gorilla").ToString());
    }
}
