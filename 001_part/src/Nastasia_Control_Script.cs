using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class Nastasia_Control_Script : MonoBehaviour
{
    float speed = -8;
    Animator anim; //nastasia's animator
    GameObject Alfred; //alfred or the playable character
    Animator alfredAnim; //the playable character's animator to access his animation clips
    bool fall; //nastasia falls after catching alfred to prevent a collider bug on alfred.
    float fallVal;
    float alZ; //alfred's z coordinate
    float alX; //alfred's x coordinate
    float startVal;
    Vector3 move;

    GameObject pauseBtn;
    bool tutorialCheck = true;
    tutorial tutorialScript;
    int alfredCatchStop;
    Alfred_Control_Script alfredScript;

    void Start()
    {
        anim = (Animator)GetComponent(typeof(Animator));
        Alfred = GameObject.FindGameObjectWithTag("Player");
        alfredAnim = (Animator)Alfred.GetComponent(typeof(Animator));
        alfredScript = (Alfred_Control_Script)Alfred.GetComponent(typeof(Alfred_Control_Script));
    }

    /// <summary>
    /// Re-arms the tutorial each time this object is re-enabled, while the saved key still blocks
    /// repeats.
    /// </summary>
    void OnEnable()
    {
        tutorialCheck = true;//this method turn on the tutorialCheck so that the tutorial will run when the nastasia is spawned
    }

    void Update()
    {
        // FallCond slows movement to 20% instead of stopping it.
        fall = anim.GetBool("FallCond");
        if(fall == true)
        fallVal = 0.2f; //nastasia falls after catching alfred to prevent a collider bug on alfred.
        else
        fallVal = 1;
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
    }

    /// <summary>
    /// Bolts variants get a separate catch animation; every other character uses CatchCond.
    /// </summary>
    IEnumerator caught() //this method makes nastasia stop moving (the playable character was caught)
    {
        yield return null;
        alfredCatchStop = 0;
        if(Alfred.name == "Bolts_original(Clone)" || Alfred.name == "Bolts_blue(Clone)" || Alfred.name == "Bolts_mohawk(Clone)" || Alfred.name == "Bolts_ninja(Clone)" || Alfred.name == "Bolts_red(Clone)")//show bolts unique animation if player name is appropriate
        anim.SetBool("RobotCatchCond", true);
        else
        anim.SetBool("CatchCond", true);
    }

    /// <summary>
    /// With gorillaOn only the gorilla bubble can appear, even when the plain tutorial has never
    /// been seen.
    /// </summary>
    public void nastasiaTutorial() //this method displays different nastasia tutorial bubbles depending on the condition 
    {
        if(Alfred_Control_Script.gorillaOn && tutorialCheck)
        {
            if(!alfredAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Zipline"))
            {
                if(!PlayerPrefs.HasKey("nastasiaGorillaTutorial"))
                {
                    tutorialCheck = false;
                    Time.timeScale = 0;//to pause the game during the tutorial
                    tutorialScript = (tutorial)GameObject.Find("runner").GetComponent(typeof(tutorial));
                    tutorialScript.nastasiaGorillaBubble.SetActive(true);
                    pauseBtn = GameObject.Find("pause_button");
                    pauseBtn.GetComponent<Image>().enabled = false;
                }
            }
        }
        else if(!PlayerPrefs.HasKey("nastasiaTutorial") && tutorialCheck)
        {
            if(!alfredAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Zipline"))
            {
                tutorialCheck = false;
                Time.timeScale = 0;//to pause the game during the tutorial
                tutorialScript = (tutorial)GameObject.Find("runner").GetComponent(typeof(tutorial));
                tutorialScript.nastasiaBubble.SetActive(true);
                pauseBtn = GameObject.Find("pause_button");
                pauseBtn.GetComponent<Image>().enabled = false;
            }
        }
    }

    void main()
    {
        if(Alfred.transform.eulerAngles.y > -0.001f && Alfred.transform.eulerAngles.y < 0.001f) //moves towards postive z axis direction when alfred is facing fowards
        {	
            if(alZ >= transform.position.z - 70)
            {
                startVal = 1; //nastsia starts moving when alfred enters the maze
                // alfredCatchStop is set to 1 only here, so until the player first comes within
                // range it stays 0 and movement is zero.
                alfredCatchStop = 1;
                nastasiaTutorial();
            }
            else
            startVal = 0;

            // At 8 units per second, or 1.6 while falling, toward the player.
            move = transform.forward * Time.deltaTime * speed * fallVal * startVal * alfredCatchStop;
            transform.Translate(move);
            float alfredx = Alfred.transform.position.x; //nastasia moves along along alfred x axis pos
            transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);

            // Unlike the doc, movement runs before the catch check, so the 1.021 offset placement
            // overrides this frame's step.
            if (alfredAnim.GetBool("CatchCond"))//if captured by nastasia, relocate to same position as alfred so she doesnt stack on top of him
            {
                StartCoroutine(caught());
                float alfredz = alZ + 1.021f;
                transform.position = new Vector3(transform.position.x,  transform.position.y, alfredz);
            }
        }
        else if(Alfred.transform.eulerAngles.y > 89.999f && Alfred.transform.eulerAngles.y < 90.001f) //moves towards negative x axis direction when alfred is facing right
        {
            if(alX >= transform.position.x - 70)
            {
                startVal = 1;//nastsia starts moving when alfred reaches the first turn
                alfredCatchStop = 1;
                nastasiaTutorial();
            }
            else
            startVal = 0;

            move = transform.right * Time.deltaTime * speed * fallVal * startVal * alfredCatchStop * (-1);
            transform.Translate(move);
            float alfredz = Alfred.transform.position.z; //nastasia moves along alfred z axis pos
            transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);

            if (alfredAnim.GetBool("CatchCond"))//if captured by nastasia, relocate to same position as alfred so she doesnt stack on top of him
            {
                StartCoroutine(caught());
                float alfredx = alX + 1.021f;
                transform.position = new Vector3(alfredx,  transform.position.y, transform.position.z);
            }
        }
        else if(Alfred.transform.eulerAngles.y > 179.999f && Alfred.transform.eulerAngles.y < 180.001f) //moves towards negative z axis direction when alfred is facing backwards
        {
            if(alZ <= transform.position.z + 70)
            {
                startVal = 1;//nastsia starts moving when alfred reaches the second turn
                alfredCatchStop = 1;
                nastasiaTutorial();
            }
            else
            startVal = 0;

            move = transform.forward * Time.deltaTime * speed * fallVal * startVal * alfredCatchStop * (-1);
            transform.Translate(move);
            float alfredx = Alfred.transform.position.x; //nastasia moves along along alfred x axis pos
            transform.position = new Vector3(alfredx, transform.position.y, transform.position.z);

            if (alfredAnim.GetBool("CatchCond"))//if captured by nastasia, relocate to same position as alfred so she doesnt stack on top of him
            {
                StartCoroutine(caught());
                float alfredz = alZ - 1.021f;
                transform.position = new Vector3(transform.position.x,  transform.position.y, alfredz);
            }
        }
        else if(Alfred.transform.eulerAngles.y > 269.999f && Alfred.transform.eulerAngles.y < 270.001f) //moves towards positive x axis direction when alfred is facing left
        {
            if(alX <= transform.position.x + 70)
            {
                startVal = 1;//nastsia starts moving when alfred reaches the third turn
                alfredCatchStop = 1;
                nastasiaTutorial();
            }
            else
            startVal = 0;

            move = transform.right * Time.deltaTime * speed * fallVal * startVal * alfredCatchStop;
            transform.Translate(move);
            float alfredz = Alfred.transform.position.z; //nastasia moves along alfred z axis pos
            transform.position = new Vector3(transform.position.x, transform.position.y, alfredz);

            if (alfredAnim.GetBool("CatchCond"))//if captured by nastasia, relocate to same position as alfred so she doesnt stack on top of him
            {
                StartCoroutine(caught());
                float alfredx = alX - 1.021f;
                transform.position = new Vector3(alfredx,  transform.position.y, transform.position.z);
            }
        }
    } 
}
