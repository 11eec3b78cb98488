/*
 * Scales the how-to-play panel to the screen width instead of its height: x stays 1.012 and y is
 * multiplied by the width/height ratio. At 1920x1080, y becomes 3.2 and the shape holds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_howtoplayMenu_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(1.012f, 1.8f);

    private Transform myTrans;

    private float widthHeightRatio;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
    }

    public virtual void SetScale()
    {
        widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
        myTrans.localScale = new Vector3(scaleOnRatio.x, scaleOnRatio.y * widthHeightRatio, 1);
    }
}
