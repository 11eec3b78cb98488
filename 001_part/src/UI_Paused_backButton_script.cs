/*
 * Sizes and places a pause-screen button and, when a touch ends over it, turns the paused group
 * back on and the settings object off. Start caches the transform, fits the scale and left-edge
 * position to the screen aspect, then saves the current texture as the normal look. Update swaps
 * in the pressed texture when a touch begins on the button and restores the normal one when any
 * touch ends.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_Paused_backButton_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.163f, 0.085f);

    private Transform myTrans;

    private float widthHeightRatio;

    public Texture2D altTexture;

    public Texture2D defaultTexture;

    public GameObject settings;

    public GameObject pausedGrp;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
        SetPosition();
        defaultTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

    public virtual void SetScale()
    {
        // Dividing the width by the aspect makes both sides follow screen height. At 1920x1080 the
        // ratio is 1.778, so the x scale is 0.163/1.778 ≈ 0.092, about 176 by 92 pixels.
        widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }

    public virtual void SetPosition()
    {
        widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
        float x;
        var position = transform.position;
        position.x = x = 0.0816f / widthHeightRatio;
        Vector3 position1;
        transform.position = position1 = position;
    }

    public virtual void Update()
    {
        Touch touch;
        Touch[] touches = Input.touches;
        {
            int _i = 0;
            int _l = touches.Length;
            for (; _i < _l; (_i)++)
            {
                touch = (Touch)touches[_i];
                if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
                {
                    GetComponent<GUITexture>().texture = altTexture;
                }

                if (touch.phase == TouchPhase.Ended)
                {
                    GetComponent<GUITexture>().texture = defaultTexture;
                    if (GetComponent<GUITexture>().HitTest(touch.position))
                    {
                        pausedGrp.SetActive(true);
                        settings.SetActive(false);
                    }
                }
            }
        }
    }
}
