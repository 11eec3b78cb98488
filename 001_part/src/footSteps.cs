/*
 * Plays footstep audio on its AudioSource while the tagged player's Animator is in running states,
 * raising pitch with animator speed. Start identifies the character by its instantiated name:
 * skateboarder and Lulu variants get their own clip and volume and also sound in the Left and
 * Right states, while every other name uses the source's existing clip for Run only. The static
 * playCheck flag makes Play and Stop fire once per transition rather than every frame; being
 * static, it is shared by every footSteps instance and keeps its value across scene loads.
 */
using System;

[Serializable]
public class footSteps : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject player;
    private UnityEngine.Animator playerAnim;
    [System.NonSerialized]
    public static bool playCheck = true;
    private UnityEngine.AudioSource audioS;
    private float lerpCalc;
    private float pitchVal;
    /// <summary>
    /// Exactly one of these three flags is set by charCheck.
    /// </summary>
    private bool rightChar;
    private bool dashChar;
    private bool luluChar;
    public UnityEngine.GameObject nastasiaBubble;
    public UnityEngine.GameObject nastasiaGorillaBubble;
    public UnityEngine.GameObject docBubble;
    public UnityEngine.AudioClip dashSound;
    public UnityEngine.AudioClip luluSound;

    public virtual void Start()
    {
        this.player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        this.playerAnim = ((UnityEngine.Animator)(this.player.GetComponent(typeof(UnityEngine.Animator))));
        this.audioS = this.GetComponent<UnityEngine.AudioSource>();
        charCheck();
    }

    public virtual void Update()
    {
        // E.g. speed 1.15 maps to 0.5 and a pitch of 1.135; speeds below 1 or above 1.3 clamp to
        // pitches of 1.05 and 1.22.
        this.lerpCalc = UnityEngine.Mathf.InverseLerp(1.0f, 1.3f, this.playerAnim.speed);
        this.pitchVal = UnityEngine.Mathf.Lerp(1.05f, 1.22f, this.lerpCalc);
        this.audioS.pitch = pitchVal;

        // Step sounds are allowed only after the level has started, with no speech bubble active
        // and timeScale above 0.9; otherwise the else branch stops any sound that is playing.
        if ((!(UnityEngine.Time.timeSinceLevelLoad <= 0)) && (!(this.nastasiaBubble.activeInHierarchy)) && (!(this.nastasiaGorillaBubble.activeInHierarchy)) && (!(this.docBubble.activeInHierarchy)) && (!(UnityEngine.Time.timeScale <= 0.9f)))
        {
            if (rightChar)
            {
                if (this.playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Run"))
                {
                    if (playCheck)
                    {
                        this.audioS.Play();
                        playCheck = false; 
                    }
                }
                else
                {
                    if (!(playCheck))
                    {
                        this.audioS.Stop();
                        playCheck = true; 
                    }
                }
            }
            else
            {
                if ((this.playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Run")) || (this.playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Left")) || (this.playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Right")))
                {
                    // Only one of dashChar or luluChar can be set here, since charCheck sets
                    // rightChar for every other name.
                    if (playCheck)
                        if (dashChar)
                        {
                            this.audioS.clip = dashSound;
                            this.audioS.Play();
                            playCheck = false;
                        }
                        else if (luluChar)
                        {
                            this.audioS.clip = luluSound;
                            this.audioS.Play();
                            playCheck = false;
                        }
                }
                else
                {
                    if (!(playCheck))
                    {
                        this.audioS.Stop();
                        playCheck = true; 
                    }
                }
            }
        }
        else
        {
            if (!(playCheck))
            {
                this.audioS.Stop();
                playCheck = true;
            }
        }
    }
    public virtual void charCheck()
    {
        // Matches the "(Clone)" names given to instantiated prefabs; any name outside both lists
        // falls through to rightChar.
        if (this.player.name == "skateboarder(Clone)" || this.player.name == "skateboarder_black(Clone)" || this.player.name == "skateboarder_blue(Clone)" || this.player.name == "skateboarder_green(Clone)" || this.player.name == "skateboarder_red(Clone)")
        {
            this.dashChar = true;
            // Each variant group gets its own fixed source volume, 0.12 for skateboarders and 0.28
            // for Lulu.
            audioS.volume = 0.12f;
        }
        else if (this.player.name == "Lulu(Clone)" || this.player.name == "Lulu_blue(Clone)" || this.player.name == "Lulu_green(Clone)" || this.player.name == "Lulu_orange(Clone)" || this.player.name == "Lulu_pink(Clone)")
        {
            this.luluChar = true;
            audioS.volume = 0.28f;
        }
        else this.rightChar = true;
    }
    public virtual void Main()
    {
    }
}
