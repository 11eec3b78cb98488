/*
 * Shows the player's creamSodaCount in a GUIText that is rewritten every frame. Start sizes and
 * places the text against the screen aspect, then finds the Alfred_Control_Script on the object
 * tagged Player once, so Update only reads the cached reference. The x position 1 - 0.011/ratio
 * sits 0.011 of screen height from the right edge, roughly 12 pixels on a screen 1080 high.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_doubleJumpScore_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.22f, 0.22f);

    private Transform myTrans;

    private float widthHeightRatio;

    private Alfred_Control_Script alfredScript;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
        SetPosition();
        alfredScript = (Alfred_Control_Script)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Alfred_Control_Script));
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
        position.x = x = 1 - (0.011f / widthHeightRatio);
        Vector3 position1;
        transform.position = position1 = position;
    }

    public virtual void Update()
    {
        GetComponent<GUIText>().text = alfredScript.creamSodaCount.ToString();
    }
}
