/*
 * Drives a GUITexture icon that switches to altTexture, grows by 1.4 and moves forward in depth
 * while the object at index 1 of the spawner's bossesPool is active and lies less than 50 units
 * ahead of the tagged player along the player's facing axis. Start sizes and places the icon from
 * the screen aspect ratio, records the starting texture as the default, and looks up the player
 * and that boss object. Each Update copies the player position, then runs main for the facing test
 * or restores the default look when the boss is inactive. Start must run before Update, which uses
 * the references it sets.
 */
using System;

[Serializable]
public class UI_slideIcon_script : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Base screen-relative size; x is divided by the width/height ratio so the icon keeps equal
    /// width and height on screen, e.g. at 1920x1080 the ratio is about 1.778, giving an x scale of
    /// about 0.0281 against a y scale of 0.05.
    /// </summary>
    private UnityEngine.Vector2 scaleOnRatio = new UnityEngine.Vector2(0.05f, 0.05f);
    private UnityEngine.Transform myTrans;
    /// <summary>
    /// Set only by SetScale and SetPosition; Update and main reuse the last value, so a resolution
    /// change is not reflected until one of them runs again.
    /// </summary>
    private float widthHeightRatio;
    public UnityEngine.Texture2D altTexture;
    public UnityEngine.Texture2D defaultTexture;
    private UnityEngine.GameObject alfred;
    /// <summary>
    /// Player z and x are copied in each Update so main compares against this frame's position.
    /// </summary>
    private float alfredZ;
    private float alfredX;
    /// <summary>
    /// The boss object; its activeSelf decides whether main runs at all.
    /// </summary>
    private UnityEngine.GameObject doc;
    private Alfred_Control_Script alfredScript;
    private spawner_script spawnerScript;

    public virtual void Start()
    {
        this.myTrans = transform;
        SetScale();
        SetPosition();
        // Replaces whatever was assigned to defaultTexture in the inspector with the texture the
        // GUITexture starts with, so every restore branch returns to that starting texture.
        this.defaultTexture = (UnityEngine.Texture2D)this.GetComponent<UnityEngine.GUITexture>().texture;
        this.alfred = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        this.alfredScript = ((Alfred_Control_Script)(this.alfred.GetComponent(typeof(Alfred_Control_Script))));
        this.spawnerScript = ((spawner_script)UnityEngine.GameObject.Find("spawner").GetComponent(typeof(spawner_script)));
        // Requires bossesPool to hold at least two entries; with fewer, Start throws and the later
        // lookups never happen.
        this.doc = spawnerScript.bossesPool[1];
    }
    public virtual void SetScale()
    {
        // The float cast avoids integer division, which would give 1 for 1920x1080.
        this.widthHeightRatio = (float)UnityEngine.Screen.width / UnityEngine.Screen.height;
        this.myTrans.localScale = new UnityEngine.Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }
    public virtual void SetPosition()
    {
        this.widthHeightRatio = (float)UnityEngine.Screen.width / UnityEngine.Screen.height;
        UnityEngine.Vector3 position2 = transform.position;
        // Viewport x is 0.17 divided by the ratio, about 0.0956 at 16:9, so the icon stays the
        // same distance from the left edge on wider screens; the local named y is written to x.
        float y = 0.17f / this.widthHeightRatio;
        position2.x = y;
        transform.position = position2;
    }
    public virtual void Update()
    {
        alfredZ = alfred.transform.position.z;
        alfredX = alfred.transform.position.x;
        // When the boss is inactive main is skipped and the icon shows its normal texture, size
        // and depth.
        if (doc.activeSelf) main();
        else
        {
            this.GetComponent<UnityEngine.GUITexture>().texture = defaultTexture;
            myTrans.localScale = new UnityEngine.Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
            UnityEngine.Vector3 position = transform.position;
            position.z = 0;
            transform.position = position;
        }
    }
    public virtual void main()
    {
        // Each facing test accepts only a yaw within 0.001 degrees of 0, 90, 180 or 270; any other
        // yaw, such as mid-turn, matches no branch and leaves the icon exactly as last set.
        if ((alfred.transform.eulerAngles.y > -0.001f) && (alfred.transform.eulerAngles.y < 0.001f))
        {
            // Facing +Z, the boss counts only if it is strictly ahead and less than 50 units away,
            // e.g. player z 100 and boss z 130 gives 30 and highlights, boss z 160 gives 60 and
            // restores the default.
            if ((doc.transform.position.z > this.alfredZ)&&(doc.transform.position.z - this.alfredZ < 50))
            {
                this.GetComponent<UnityEngine.GUITexture>().texture = altTexture;
                // Scales both axes by 1.4 while keeping the aspect correction, and z 2 draws the
                // icon above GUI elements that sit at lower z.
                myTrans.localScale = new UnityEngine.Vector3((scaleOnRatio.x / widthHeightRatio)*1.4f, (scaleOnRatio.y)*1.4f, 1);
                UnityEngine.Vector3 position = transform.position;
                position.z = 2;
                transform.position = position;
            }
            else
            {
                this.GetComponent<UnityEngine.GUITexture>().texture = defaultTexture;
                myTrans.localScale = new UnityEngine.Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
                UnityEngine.Vector3 position2 = transform.position;
                position2.z = 0;
                transform.position = position2;
            } //front                
        }
        else if ((alfred.transform.eulerAngles.y > 89.999f) && (alfred.transform.eulerAngles.y < 90.001f))
        {
            // A yaw of 90 looks along +X, so the same 50-unit window is measured on x.
            if ((doc.transform.position.x > this.alfredX)&&(doc.transform.position.x - this.alfredX < 50))
            {
                this.GetComponent<UnityEngine.GUITexture>().texture = altTexture;
                myTrans.localScale = new UnityEngine.Vector3((scaleOnRatio.x / widthHeightRatio)*1.4f, (scaleOnRatio.y)*1.4f, 1);
                UnityEngine.Vector3 position3 = transform.position;
                position3.z = 2;
                transform.position = position3;
            }
            else
            {
                this.GetComponent<UnityEngine.GUITexture>().texture = defaultTexture;
                myTrans.localScale = new UnityEngine.Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
                UnityEngine.Vector3 position4 = transform.position;
                position4.z = 0;
                transform.position = position4;
            } //left
        }
        else if ((alfred.transform.eulerAngles.y > 179.999f) && (alfred.transform.eulerAngles.y < 180.001f))
        {
            // A yaw of 180 looks along -Z, so the boss must have a lower z and the difference must
            // lie between -50 and 0.
            if ((doc.transform.position.z < this.alfredZ)&&(doc.transform.position.z - this.alfredZ > -50))
            {
                this.GetComponent<UnityEngine.GUITexture>().texture = altTexture;
                myTrans.localScale = new UnityEngine.Vector3((scaleOnRatio.x / widthHeightRatio)*1.4f, (scaleOnRatio.y)*1.4f, 1);
                UnityEngine.Vector3 position5 = transform.position;
                position5.z = 2;
                transform.position = position5;
            }
            else
            {
                this.GetComponent<UnityEngine.GUITexture>().texture = defaultTexture;
                myTrans.localScale = new UnityEngine.Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
                UnityEngine.Vector3 position6 = transform.position;
                position6.z = 0;
                transform.position = position6;
            } //back
        }
        else if ((alfred.transform.eulerAngles.y > 269.999f) && (alfred.transform.eulerAngles.y < 270.001f))
        {
            // A yaw of 270 looks along -X, mirroring the +X test with the sign reversed.
            if ((doc.transform.position.x < this.alfredX)&&(doc.transform.position.x - this.alfredX > -50))
            {
                this.GetComponent<UnityEngine.GUITexture>().texture = altTexture;
                myTrans.localScale = new UnityEngine.Vector3((scaleOnRatio.x / widthHeightRatio)*1.4f, (scaleOnRatio.y)*1.4f, 1);
                UnityEngine.Vector3 position7 = transform.position;
                position7.z = 2;
                transform.position = position7;
            }
            else
            {
                this.GetComponent<UnityEngine.GUITexture>().texture = defaultTexture;
                myTrans.localScale = new UnityEngine.Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
                UnityEngine.Vector3 position8 = transform.position;
                position8.z = 0;
                transform.position = position8;
            }
        }
    }
    public virtual void Main()
    {
    }
}
