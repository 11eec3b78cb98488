/*
 * Drives a pause-screen button that leaves for the scene named in mainMenu. Start caches the
 * transform, sizes it to the screen aspect and saves its starting texture as the normal look.
 * Update shows the pressed texture when a touch begins on the button and restores the normal
 * texture whenever a touch ends.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_Paused_menuButton_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.38f, 0.08f);

    private Transform myTrans;

    private float widthHeightRatio;

    public Texture2D altTexture;

    public Texture2D defaultTexture;

    public string mainMenu;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
        defaultTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

    public virtual void SetScale()
    {
        widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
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
                        // Time.timeScale is global and survives a scene load, so it is set back to
                        // 1 before leaving; otherwise the loaded scene would start with whatever
                        // scale was in force here.
                        Time.timeScale = 1;
                        Application.LoadLevel(mainMenu);
                    }
                }
            }
        }
    }
}
