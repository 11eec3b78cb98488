/*
 * Scales the sound panel background to the screen aspect by dividing its width fraction by the
 * width/height ratio. Its two public textures are not applied here; the sound icon reads them and
 * swaps them onto this object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_Paused_soundBG_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.42f, 0.31f);

    private Transform myTrans;

    private float widthHeightRatio;

    public Texture2D altTexture;

    public Texture2D defaultTexture;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
    }

    public virtual void SetScale()
    {
        widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }
}
