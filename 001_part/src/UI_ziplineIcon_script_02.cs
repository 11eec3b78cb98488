/*
 * UI Image variant of the zipline icon: while the player's Animator is in "Base Layer.Zipline" and
 * gorillaOn is clear, it shows the icon, powerUpsBg and the zipline geometry, and drains
 * timerCircle's fill as normalized state time rises. ziplineOffCheck records that these were
 * shown, so each hide path runs once after the state ends rather than every frame. When gorillaOn
 * is set, the icon and geometry are hidden, but powerUpsBg is left as it was.
 */
using System;

[Serializable]
public class UI_ziplineIcon_script_02 : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject selectedChar;
    private UnityEngine.Animator charAnim;
    private int currentClipHash;
    private object ziplineHash;
    private float clipTime;
    private UnityEngine.GameObject ziplineObj;
    public UnityEngine.GameObject powerUpsBg;
    public UnityEngine.GameObject timerCircle;
    /// <summary>
    /// True from the first zipline frame until one hide path has run.
    /// </summary>
    private bool ziplineOffCheck;

    public virtual void Start()
    {
        this.ziplineObj = UnityEngine.GameObject.FindGameObjectWithTag("ziplineGeo");
        this.ziplineObj.SetActive(false);
        this.selectedChar = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        this.charAnim = ((UnityEngine.Animator)(this.selectedChar.GetComponent(typeof(UnityEngine.Animator))));
        this.ziplineHash = UnityEngine.Animator.StringToHash("Base Layer.Zipline");
    }
    public virtual void Update()
    {
        if (!Alfred_Control_Script.gorillaOn)
        {
            this.currentClipHash = this.charAnim.GetCurrentAnimatorStateInfo(0).fullPathHash;
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)this.currentClipHash, this.ziplineHash))
            {
                ((UnityEngine.Behaviour)this.GetComponent<UnityEngine.UI.Image>()).enabled = true;
                this.powerUpsBg.SetActive(true);
                this.ziplineObj.SetActive(true);
                this.clipTime = this.charAnim.GetCurrentAnimatorStateInfo(0).normalizedTime;
                // E.g. normalized time 0.25 gives a fill of 0.75, reaching 0 when the state
                // completes one pass.
                this.timerCircle.GetComponent<UnityEngine.UI.Image>().fillAmount = (1f - this.clipTime);
                ziplineOffCheck = true;
            }
            else if (ziplineOffCheck)
            {
                ((UnityEngine.Behaviour)this.GetComponent<UnityEngine.UI.Image>()).enabled = false;
                this.powerUpsBg.SetActive(false);
                this.ziplineObj.SetActive(false);
                ziplineOffCheck = false;
            }
        }
        else if (ziplineOffCheck)
        {
            ((UnityEngine.Behaviour)this.GetComponent<UnityEngine.UI.Image>()).enabled = false;
            this.ziplineObj.SetActive(false);
            ziplineOffCheck = false;
        }
    }
    public virtual void Main()
    {
    }
}
