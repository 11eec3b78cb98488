/*
 * Highlights and enlarges the jump icon when the first boss in the spawner's pool is active and
 * close ahead of the player. Start sizes and places the icon, saves its normal texture, and looks
 * up the Player-tagged object, its control script and the object named spawner, taking
 * bossesPool[0] as the boss to watch. Each Update caches the player's position and, while that
 * boss is active, lets main compare positions along the player's facing; otherwise it restores the
 * normal look.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UI_jumpIcon_script : MonoBehaviour
{
    private Vector2 scaleOnRatio = new Vector2(0.05f, 0.05f);

    private Transform myTrans;

    private float widthHeightRatio;

    public Texture2D altTexture;

    public Texture2D defaultTexture;

    private GameObject alfred;

    private float alfredZ;

    private float alfredX;

    private GameObject nurse;

    private Alfred_Control_Script alfredScript;

    private spawner_script spawnerScript;

    public virtual void Start()
    {
        myTrans = transform;
        SetScale();
        SetPosition();
        defaultTexture = (Texture2D)GetComponent<GUITexture>().texture;
        alfred = GameObject.FindGameObjectWithTag("Player");
        alfredScript = (Alfred_Control_Script)alfred.GetComponent(typeof(Alfred_Control_Script));
        spawnerScript = (spawner_script)GameObject.Find("spawner").GetComponent(typeof(spawner_script));
        // Only the pool's first entry is watched, and the reference is taken once, so the pool
        // must already be filled when Start runs.
        nurse = spawnerScript.bossesPool[0];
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
        // Placed 0.114 of screen height from the left edge, which is 0.064 at 1920x1080.
        position.x = x = 0.114f / widthHeightRatio;
        Vector3 position1;
        transform.position = position1 = position;
    }

    public virtual void Update()
    {
        alfredZ = alfred.transform.position.z;
        alfredX = alfred.transform.position.x;
        // With that boss inactive the icon shows its normal look and size.
        if (nurse.activeSelf)
        {
            main();
        }
        else
        {
            GetComponent<GUITexture>().texture = defaultTexture;
            myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
        }
    }

    /// <summary>
    /// Checks four headings, each within 0.001 degrees of 0, 90, 180 or 270; eulerAngles.y lies
    /// between 0 and 360, so the first lower bound never rejects. For the matching heading, the
    /// boss counts as ahead when it is further along that axis and less than 50 units away; the
    /// icon then shows the alt texture at 1.4 times its size, and otherwise the normal look. Any
    /// other heading leaves the icon as it was.
    /// </summary>
    public virtual void main()
    {
        if (alfred.transform.eulerAngles.y > (-0.001f))
        {
            if (alfred.transform.eulerAngles.y < 0.001f)
            {
                if (nurse.transform.position.z > alfredZ)
                {
                    // Facing +z: with the player at z 100 and the boss at z 130 the gap is 30, so
                    // the icon lights; a boss at 160 is 60 away, so it does not.
                    if ((nurse.transform.position.z - alfredZ) < 50)
                    {
                        GetComponent<GUITexture>().texture = altTexture;
                        // 1.4 times the normal size; at 1920x1080 that is about 0.039 by 0.07
                        // instead of 0.028 by 0.05.
                        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio * 1.4f, scaleOnRatio.y * 1.4f, 1);
                        return;
                    }
                }

                GetComponent<GUITexture>().texture = defaultTexture;
                myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);

                return;
            }
        }

        if (alfred.transform.eulerAngles.y > 89.999f)
        {
            if (alfred.transform.eulerAngles.y < 90.001f)
            {
                // At 90 degrees the player faces +x, so the same test runs on x.
                if (nurse.transform.position.x > alfredX)
                {
                    if ((nurse.transform.position.x - alfredX) < 50)
                    {
                        GetComponent<GUITexture>().texture = altTexture;
                        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio * 1.4f, scaleOnRatio.y * 1.4f, 1);
                        return;
                    }
                }

                GetComponent<GUITexture>().texture = defaultTexture;
                myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);

                return;
            }
        }

        if (alfred.transform.eulerAngles.y > 179.999f)
        {
            if (alfred.transform.eulerAngles.y < 180.001f)
            {
                if (nurse.transform.position.z < alfredZ)
                {
                    // At 180 degrees the player faces -z, so ahead means a smaller z and a
                    // negative gap above -50.
                    if ((nurse.transform.position.z - alfredZ) > -50)
                    {
                        GetComponent<GUITexture>().texture = altTexture;
                        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio * 1.4f, scaleOnRatio.y * 1.4f, 1);
                        return;
                    }
                }

                GetComponent<GUITexture>().texture = defaultTexture;
                myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);

                return;
            }
        }

        if (alfred.transform.eulerAngles.y > 269.999f)
        {
            if (alfred.transform.eulerAngles.y < 270.001f)
            {
                if (nurse.transform.position.x < alfredX)
                {
                    if ((nurse.transform.position.x - alfredX) > -50)
                    {
                        GetComponent<GUITexture>().texture = altTexture;
                        myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio * 1.4f, scaleOnRatio.y * 1.4f, 1);
                        return;
                    }
                }

                GetComponent<GUITexture>().texture = defaultTexture;
                myTrans.localScale = new Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
            }
        }
    }
}
