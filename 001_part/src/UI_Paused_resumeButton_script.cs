/*
 * Drives the pause screen's resume button, which passes a release over it to the Pause method of
 * the UI_pauseButton_script on the object named UI_pauseButton. Start caches and sizes the
 * transform, looks that script up once, saves the normal texture and turns off mouse simulation
 * from touches. Update shows the pressed texture when a touch begins over the button and restores
 * the normal one when any touch ends.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_Paused_resumeButton_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.38f, 0.08f);

    private Transform myTrans;

    private float widthHeightRatio;

    private UI_pauseButton_script pauseScript;

    public Texture2D altTexture;

    public Texture2D defaultTexture;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
        pauseScript = (UI_pauseButton_script)GameObject.Find("UI_pauseButton").GetComponent(typeof(UI_pauseButton_script));
        defaultTexture = (Texture2D)GetComponent<GUITexture>().texture;
        // Keeps touches from also being reported as mouse input, so a tap is handled only through
        // the touch loop below.
        Input.simulateMouseWithTouches = false;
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
                        pauseScript.Pause();
                    }
                }
            }
        }
    }
}
