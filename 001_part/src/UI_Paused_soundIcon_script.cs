/*
 * Toggles game audio through the global AudioListener.pause flag and mirrors the state on its own
 * texture and on the bg object's texture. Start sizes the icon, saves its normal texture, finds
 * the background's script and then syncs with the current pause flag, since audio may already be
 * muted when this screen appears. Each touch that ends over the icon flips the private soundCheck
 * flag, where true means audio is playing, and switches both textures with it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_Paused_soundIcon_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.1196f, 0.115f);

    private Transform myTrans;

    private float widthHeightRatio;

    public Texture2D altTexture;

    public Texture2D defaultTexture;

    private bool soundCheck;

    public GameObject bg;

    private UI_Paused_soundBG_script bgScript;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
        // Saved before restartCheck so the normal texture is captured before it may be replaced by
        // the muted one.
        defaultTexture = (Texture2D)GetComponent<GUITexture>().texture;
        bgScript = (UI_Paused_soundBG_script)bg.GetComponent(typeof(UI_Paused_soundBG_script));
        restartCheck();
    }

    public virtual void SetScale()
    {
        widthHeightRatio = UnityBuiltins.parseFloat(Screen.width) / Screen.height;
        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }

    public virtual void restartCheck()
    {
        // Only the muted case changes textures; the unmuted case keeps the textures as they are in
        // the scene.
        if (AudioListener.pause)
        {
            soundCheck = false;
            GetComponent<GUITexture>().texture = altTexture;
            bg.GetComponent<GUITexture>().texture = bgScript.altTexture;
        }
        else
        {
            soundCheck = true;
        }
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
                if (touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position))
                {
                    if (soundCheck)
                    {
                        soundCheck = false;
                        AudioListener.pause = true;
                        GetComponent<GUITexture>().texture = altTexture;
                        bg.GetComponent<GUITexture>().texture = bgScript.altTexture;
                    }
                    else
                    {
                        soundCheck = true;
                        AudioListener.pause = false;
                        GetComponent<GUITexture>().texture = defaultTexture;
                        bg.GetComponent<GUITexture>().texture = bgScript.defaultTexture;
                    }
                }
            }
        }
    }
}
