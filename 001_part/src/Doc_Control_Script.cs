using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class Doc_Control_Script : MonoBehaviour
{
    float speed = -8;
    Animator anim; //the doctor's animator
    GameObject Alfred; //alfred or the playable character
    Animator alfredAnim; //the playable character's animator to access his animation clips
    int alfredCatchStop;
    int alJumpCond;
    Vector3 move;
    float alZ; //alfred's z coordinate
    float alX; //alfred's x coordinate
    float startVal;
    Alfred_Control_Script alfredScript; 

    GameObject pauseBtn;
    bool tutorialCheck = true;
    tutorial tutorialScript;

    void Start()
    {
        anim = (Animator)GetComponent(typeof(Animator));
        Alfred = GameObject.FindGameObjectWithTag("Player");
        alfredAnim = (Animator)Alfred.GetComponent(typeof(Animator));
        alfredScript = (Alfred_Control_Script)Alfred.GetComponent(typeof(Alfred_Control_Script));
        alfredCatchStop = 1;
    }

    void Update()
    {
        alZ = Alfred.transform.position.z;
        alX = Alfred.transform.position.x;
        main();
        
        if(alfredScript.thirdLane || alfredScript.midLane)
        {
            if(alfredScript.rightJumpCheck)
            anim.CrossFade("Left", 0.3f, 0, 0);
        }
        if(alfredScript.firstLane || alfredScript.midLane)
        {
            if(alfredScript.leftJumpCheck)
            anim.CrossFade("Right", 0.3f, 0, 0);
        }
        
        alJumpCond = alfredAnim.GetInteger("JumpCond");
        anim.SetInteger("JumpCond", alJumpCond);
    }

    /// <summary>
    /// Waits one frame so the placement next to the player is applied before movement is zeroed and
    /// the catch animation begins.
    /// </summary>
    IEnumerator caught() //this method makes the doc stop moving (the playable character was caught)
    {
        yield return null; //wait one frame
        alfredCatchStop = 0;
        anim.SetBool("CatchCond", true);
    }

    /// <summary>
    /// Shows only once per save (no "docTutorial" key) and once per instance; it is skipped while
    /// ziplining so the pause never lands mid-ride.
    /// </summary>
    public void docTutorial() //this method displays the doc tutorial bubble 
    {
        if(!PlayerPrefs.HasKey("docTutorial") && tutorialCheck)
        {
            if(!alfredAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Zipline"))
            {
                // Gives the player at least one cream soda before the tutorial pauses the game.
                if(alfredScript.creamSodaCount == 0)
                alfredScript.creamSodaCount += 1;
                tutorialCheck = false;
                // timeScale 0 also freezes the doc's own deltaTime-based movement until the
                // tutorial resumes time.
                Time.timeScale = 0;//to pause the game during the tutorial
                tutorialScript = (tutorial)GameObject.Find("runner").GetComponent(typeof(tutorial));
                tutorialScript.docBubble.SetActive(true);
                pauseBtn = GameObject.Find("pause_button");
                pauseBtn.GetComponent<Image>().enabled = false;
            } 
        }
    }

    /// <summary>
    /// Each branch matches one of the four exact player headings; a yaw between them leaves the doc
    /// untouched for that frame.
    /// </summary>
    void main()
    {
        if(Alfred.transform.eulerAngles.y > -0.001f && Alfred.transform.eulerAngles.y < 0.001f) //moves towards postive z axis direction when alfred is facing fowards
        {	
            // The doc activates when the player comes within 70 units of it along the running
            // axis; startVal 0 holds it still otherwise.
            if(alZ >= transform.position.z - 70)
            {
                // docTutorial runs every frame in range, but tutorialCheck and the saved key limit
                // it to one showing.
                startVal = 1; // the doctor starts moving when alfred enters the maze
                docTutorial();
            }
            else
            startVal = 0;

            if(alfredAnim.GetBool("docCatchCond")) //if the doc caught the player, place the doc next to him
            {
                StartCoroutine(caught()); //stops doc movement
                // The gap depends on the character model: skateboarders 0.5929 + 0.57 = 1.1629
                // ahead, Lulu variants 1.1429, all others 1.1029.
                if(Alfred.name == "skateboarder(Clone)" || Alfred.name == "skateboarder_black(Clone)" || Alfred.name == "skateboarder_blue(Clone)" || Alfred.name == "skateboarder_green(Clone)" || Alfred.name == "skateboarder_red(Clone)")
                {
                  float alfredz = alZ + 0.5929f + 0.57f;
                  transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);
                }
                else if(Alfred.name == "Lulu(Clone)" || Alfred.name == "Lulu_blue(Clone)" || Alfred.name == "Lulu_green(Clone)" || Alfred.name == "Lulu_orange(Clone)" || Alfred.name == "Lulu_pink(Clone)")
                {
                  float alfredz = alZ + 0.5929f + 0.55f;
                  transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);
                }
                else
                {
                  float alfredz = alZ + 0.5929f + 0.51f;
                  transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);
                }
            }

            // speed is negative, so with startVal and alfredCatchStop both 1 the doc moves toward
            // the player at 8 units per second; either factor at 0 stops it.
            move = transform.forward * Time.deltaTime * speed * startVal * alfredCatchStop;
            transform.Translate(move);
            float alfredx = Alfred.transform.position.x; //doc moves along along alfred x axis pos
            // Copying the player's lateral position keeps the doc in the same lane every frame.
            transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);
        }
        else if(Alfred.transform.eulerAngles.y > 89.999f && Alfred.transform.eulerAngles.y < 90.001f) //moves towards negative x axis direction when alfred is facing right
        {
            if(alX >= transform.position.x - 70)
            {
                startVal = 1;
                docTutorial(); //the doctor starts moving when alfred enters the maze
            }
            else
            startVal = 0;

            if(alfredAnim.GetBool("docCatchCond")) //if the doc caught the player, place the doc next to him
            {
                StartCoroutine(caught());
                if(Alfred.name == "skateboarder(Clone)" || Alfred.name == "skateboarder_black(Clone)" || Alfred.name == "skateboarder_blue(Clone)" || Alfred.name == "skateboarder_green(Clone)" || Alfred.name == "skateboarder_red(Clone)")
                {
                  float alfredx = alX + 0.5929f + 0.57f;
                  transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);
                }
                else if(Alfred.name == "Lulu(Clone)" || Alfred.name == "Lulu_blue(Clone)" || Alfred.name == "Lulu_green(Clone)" || Alfred.name == "Lulu_orange(Clone)" || Alfred.name == "Lulu_pink(Clone)")
                {
                  float alfredx = alX + 0.5929f + 0.55f;
                  transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);
                }
                else
                {
                  float alfredx = alX + 0.5929f + 0.51f;
                  transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);
                }
            }

            // The extra -1 turns the local-right movement into travel toward the player for this
            // heading.
            move = transform.right * Time.deltaTime * speed * startVal * alfredCatchStop * (-1);
            transform.Translate(move);
            float alfredz = Alfred.transform.position.z; //doc moves along alfred z axis pos
            transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);
        }
        else if(Alfred.transform.eulerAngles.y > 179.999f && Alfred.transform.eulerAngles.y < 180.001f) //moves towards negative z axis direction when alfred is facing backwards
        {
            // Facing backwards the distance test flips: the doc waits until the player's z is no
            // more than 70 above its own.
            if(alZ <= transform.position.z + 70)
            {
                startVal = 1;
                docTutorial(); //the doctor starts moving when alfred enters the maze
            }
            else
            startVal = 0;

            if(alfredAnim.GetBool("docCatchCond")) //if the doc caught the player, place the doc next to him
            {
                StartCoroutine(caught());
                if(Alfred.name == "skateboarder(Clone)" || Alfred.name == "skateboarder_black(Clone)" || Alfred.name == "skateboarder_blue(Clone)" || Alfred.name == "skateboarder_green(Clone)" || Alfred.name == "skateboarder_red(Clone)")
                {
                  // Behind the player on this heading the offset is subtracted, mirroring the
                  // forward case.
                  float alfredz = alZ - 0.5929f - 0.57f;
                  transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);
                }
                else if(Alfred.name == "Lulu(Clone)" || Alfred.name == "Lulu_blue(Clone)" || Alfred.name == "Lulu_green(Clone)" || Alfred.name == "Lulu_orange(Clone)" || Alfred.name == "Lulu_pink(Clone)")
                {
                  float alfredz = alZ - 0.5929f - 0.55f;
                  transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);
                }
                else
                {
                  float alfredz = alZ - 0.5929f - 0.51f;
                  transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);
                }
            }

            move = transform.forward * Time.deltaTime * speed * startVal * alfredCatchStop * (-1);
            transform.Translate(move);
            float alfredx = Alfred.transform.position.x; //doc moves along along alfred x axis pos
            transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);
        }
        else if(Alfred.transform.eulerAngles.y > 269.999f && Alfred.transform.eulerAngles.y < 270.001f) //moves towards positive x axis direction when alfred is facing left
        {
            if(alX <= transform.position.x + 70)
            {
                startVal = 1;
                docTutorial(); //the doctor starts moving when alfred enters the maze
            }
            else
            startVal = 0;

            if(alfredAnim.GetBool("docCatchCond")) //if the doc caught the player, place the doc next to him
            {
                StartCoroutine(caught());
                if(Alfred.name == "skateboarder(Clone)" || Alfred.name == "skateboarder_black(Clone)" || Alfred.name == "skateboarder_blue(Clone)" || Alfred.name == "skateboarder_green(Clone)" || Alfred.name == "skateboarder_red(Clone)")
                {
                  float alfredx = alX - 0.5929f - 0.57f;
                  transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);
                }
                else if(Alfred.name == "Lulu(Clone)" || Alfred.name == "Lulu_blue(Clone)" || Alfred.name == "Lulu_green(Clone)" || Alfred.name == "Lulu_orange(Clone)" || Alfred.name == "Lulu_pink(Clone)")
                {
                  float alfredx = alX - 0.5929f - 0.55f;
                  transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);
                }
                else
                {
                  float alfredx = alX - 0.5929f - 0.51f;
                  transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);
                }
            }

            move = transform.right * Time.deltaTime * speed * startVal * alfredCatchStop;
            transform.Translate(move);
            float alfredz = Alfred.transform.position.z; //doc moves along alfred z axis pos
            transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);
        }
    }
}
