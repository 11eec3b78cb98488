/*
 * Sizes and places the canister icon against the screen aspect once, at Start. The width is
 * divided by the width/height ratio so the icon keeps its pixel shape. The x position 1 -
 * 0.183/ratio is measured from the right edge; at 1920x1080 it is 0.897, about 198 pixels from the
 * right.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_canisterIcon_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.019f, 0.08f);

    private Transform myTrans;

    private float widthHeightRatio;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
        SetPosition();
    }

    public virtual void SetScale()
    {
        widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }

    public virtual void SetPosition()
    {
        widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
        float x;
        var position = transform.position;
        position.x = x = 1 - (0.183f / widthHeightRatio);
        Vector3 position1;
        transform.position = position1 = position;
    }
}
