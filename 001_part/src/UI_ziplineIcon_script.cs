/*
 * Plays a 17-frame wheel animation on a GUITexture icon and shows the zipline geometry while the
 * player's Animator is in the "Base Layer.Zipline" state. Start hides the geometry, sizes and
 * places the icon from the screen aspect ratio, and splits normalized state time into 17 equal
 * steps. Each Update compares the current full path hash with the zipline hash; inside the state
 * it advances frames as time crosses step boundaries, and outside it hides the icon and resets the
 * frame counter, boundary and texture so the next zipline starts from the first frame.
 */
using System;

[Serializable]
public class UI_ziplineIcon_script : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// At a 1920x1080 ratio of about 1.778, the x scale becomes about 0.0664 while y stays 0.114,
    /// keeping the icon's on-screen proportions.
    /// </summary>
    private UnityEngine.Vector2 scaleOnRatio = new UnityEngine.Vector2(0.118f, 0.114f);
    private UnityEngine.Transform myTrans;
    private float widthHeightRatio;
    private UnityEngine.GameObject selectedChar;
    private UnityEngine.Animator charAnim;
    private int currentClipHash;
    /// <summary>
    /// Held as a boxed object, so the comparison in Update goes through the Boo runtime equality
    /// operator.
    /// </summary>
    private object ziplineHash;
    private float clipTime;
    public UnityEngine.Texture2D texture01;
    public UnityEngine.Texture2D texture02;
    public UnityEngine.Texture2D texture03;
    public UnityEngine.Texture2D texture04;
    public UnityEngine.Texture2D texture05;
    public UnityEngine.Texture2D texture06;
    public UnityEngine.Texture2D texture07;
    public UnityEngine.Texture2D texture08;
    public UnityEngine.Texture2D texture09;
    public UnityEngine.Texture2D texture10;
    public UnityEngine.Texture2D texture11;
    public UnityEngine.Texture2D texture12;
    public UnityEngine.Texture2D texture13;
    public UnityEngine.Texture2D texture14;
    public UnityEngine.Texture2D texture15;
    public UnityEngine.Texture2D texture16;
    public UnityEngine.Texture2D texture17;
    private UnityScript.Lang.Array textures;
    /// <summary>
    /// Index into textures of the frame currently shown; 0 is the starting texture.
    /// </summary>
    private int wheelCount;
    /// <summary>
    /// clipStep is one frame's share of normalized time; clipStepPos is the next normalized time at
    /// which to advance.
    /// </summary>
    private float clipStep;
    private float clipStepPos;
    private UnityEngine.GameObject ziplineObj;

    public virtual void Start()
    {
        this.ziplineObj = UnityEngine.GameObject.FindGameObjectWithTag("ziplineGeo");
        // Hidden from the start and shown only while a zipline is under way.
        this.ziplineObj.SetActive(false);
        this.selectedChar = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        this.myTrans = transform;
        SetScale();
        SetPosition();
        this.wheelCount = 0;
        this.charAnim = ((UnityEngine.Animator)(this.selectedChar.GetComponent(typeof(UnityEngine.Animator))));
        this.ziplineHash = UnityEngine.Animator.StringToHash("Base Layer.Zipline");
        // Frame 0 becomes whatever texture the GUITexture holds at start, overriding any inspector
        // value for texture01, and the reset branch restores that same texture.
        this.texture01 = (UnityEngine.Texture2D)this.GetComponent<UnityEngine.GUITexture>().texture;
        this.textures = new UnityScript.Lang.Array(new object[] { this.texture01, this.texture02, this.texture03, this.texture04, this.texture05, this.texture06, this.texture07, this.texture08, this.texture09, this.texture10, this.texture11, this.texture12, this.texture13, this.texture14, this.texture15, this.texture16, this.texture17 });
        // With 17 entries clipStep is about 0.0588, so the first advance happens once normalized
        // time reaches 0.0588.
        this.clipStep = 1f / this.textures.length;
        this.clipStepPos = this.clipStep;
    }
    public virtual void SetScale()
    {
        this.widthHeightRatio = (float)UnityEngine.Screen.width / UnityEngine.Screen.height;
        this.myTrans.localScale = new UnityEngine.Vector3(scaleOnRatio.x / widthHeightRatio, scaleOnRatio.y, 1);
    }
    public virtual void SetPosition()
    {
        this.widthHeightRatio = (float)UnityEngine.Screen.width / UnityEngine.Screen.height;
        UnityEngine.Vector3 position2 = transform.position;
        // x is 1 minus 0.0568 divided by the ratio, about 0.968 at 16:9, keeping a fixed gap from
        // the right edge.
        float y = 1 - 0.0568f / this.widthHeightRatio;
        position2.x = y;
        transform.position = position2;
    }
    public virtual void Update()
    {
        this.clipTime = this.charAnim.GetCurrentAnimatorStateInfo(0).normalizedTime;
        this.currentClipHash = this.charAnim.GetCurrentAnimatorStateInfo(0).fullPathHash;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)this.currentClipHash, this.ziplineHash))
        {
            ((UnityEngine.Behaviour)this.GetComponent<UnityEngine.GUITexture>()).enabled = true;
            // Once normalized time passes the next step boundary, the boundary moves one step and
            // the next texture is shown; at most one step advances per frame, and the last texture
            // stays while the state runs on past its end.
            if (!(this.clipTime < this.clipStepPos) && this.wheelCount < this.textures.length - 1)
            {
                // E.g. time 0.07 against a boundary of 0.0588 moves the boundary to about 0.1176,
                // sets wheelCount to 1 and shows texture02.
                this.clipStepPos += this.clipStep;
                this.wheelCount++;
                UnityEngine.GUITexture iconTexture = this.GetComponent<UnityEngine.GUITexture>();
                // wheelCount starts at 0 and climbs with each step to 16, the last index of the 17
                // textures.
                object nextTexture = this.textures[this.wheelCount];
                // The Array holds untyped objects, so entries not already a Texture are converted
                // before assignment.
                if (!(nextTexture is UnityEngine.Texture)) nextTexture = Boo.Lang.Runtime.RuntimeServices.Coerce(nextTexture, typeof(UnityEngine.Texture));
                iconTexture.texture = ((UnityEngine.Texture)nextTexture);
                // The geometry appears only once the first boundary is crossed, so it stays hidden
                // during the first step of the state.
                this.ziplineObj.SetActive(true);
            }
        }
        else
        {
            ((UnityEngine.Behaviour)this.GetComponent<UnityEngine.GUITexture>()).enabled = false;
            // The reset runs every frame outside the state, so a new zipline always begins at the
            // first frame and the first boundary.
            this.clipStepPos = this.clipStep;
            this.wheelCount = 0;
            this.GetComponent<UnityEngine.GUITexture>().texture = this.texture01;
            this.ziplineObj.SetActive(false);
        }
    }
    public virtual void Main()
    {
    }
}
