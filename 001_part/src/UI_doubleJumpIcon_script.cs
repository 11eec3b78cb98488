/*
 * Sizes and places the double-jump icon against the screen aspect once, at Start. Its width is
 * divided by the width/height ratio so its pixel shape holds. The position x = 1 - 0.07/ratio
 * keeps it a fixed share of screen height from the right edge: 0.961 at 1920x1080, about 76 pixels
 * in.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_doubleJumpIcon_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.165f, 0.06f);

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
        position.x = x = 1 - (0.07f / widthHeightRatio);
        Vector3 position1;
        transform.position = position1 = position;
    }
}
