/*
 * Plays legacy Animation clips on this camera when the player's Animator is blending into Slide.
 * Each frame it compares the base-layer transition hash with three stored hashes. On a match it
 * starts Camera_Slide, then switches to Camera_Nurse if any active nurse lies just ahead of the
 * player along the camera's facing.
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_Slide_Anim : MonoBehaviour
{
    public GameObject mainCamera;
    public GameObject Alfred;
    public GameObject[] nurses;
    public float alfredZ;
    public float alfredX;
    public Animator anim;
    /// <summary>
    /// These are transition paths, compared with the transition's fullPathHash, so they match only
    /// while a blend into Slide is under way.
    /// </summary>
    public int runToSlide = Animator.StringToHash("Base Layer.Run -> Base Layer.Slide");
    public int leftToSlide = Animator.StringToHash("Base Layer.Left -> Base Layer.Slide");
    public int rightToSlide = Animator.StringToHash("Base Layer.Right -> Base Layer.Slide"); 
    
	void Start ()
    {
        mainCamera = GameObject.Find("gameCamera");
        Alfred = GameObject.FindGameObjectWithTag("Player");
        anim = (Animator)Alfred.GetComponent(typeof(Animator));
	}
	
	void Update ()
    {
        int animNumber = anim.GetAnimatorTransitionInfo(0).fullPathHash;
        if (animNumber == runToSlide || animNumber == leftToSlide || animNumber == rightToSlide)
        {
            nurses = GameObject.FindGameObjectsWithTag("nurse");
            // Starting only when nothing is playing keeps Camera_Slide from restarting on every
            // frame of the transition.
            if(!GetComponent<Animation>().isPlaying)
            GetComponent<Animation>().Play("Camera_Slide");

            foreach (GameObject nurse in nurses)
            {
                if (nurse.activeSelf)
                {
                    alfredZ = Alfred.transform.position.z;
                    alfredX = Alfred.transform.position.x;
                    // The camera's own yaw picks the axis and sign of "ahead". With speed 10 the
                    // window is 7.1. At yaw 0 with Alfred at z 100, a nurse at z 105 plays the
                    // clip, because 5 < 7.1 and 105 > 100.
                    if (transform.eulerAngles.y > -0.001f && transform.eulerAngles.y < 0.001f)
                    {
                        if (nurse.transform.position.z - alfredZ < 0.71f * Alfred_Control_Script.speed && nurse.transform.position.z > alfredZ)
                        GetComponent<Animation>().Play("Camera_Nurse");
                    }
                    else if (transform.eulerAngles.y > 89.999f && transform.eulerAngles.y < 90.001f)
                    {
                        if (nurse.transform.position.x - alfredX < 0.71f * Alfred_Control_Script.speed && nurse.transform.position.x > alfredX)
                        GetComponent<Animation>().Play("Camera_Nurse");
                    }
                    else if (transform.eulerAngles.y > 179.999f && transform.eulerAngles.y < 180.001f)
                    {
                        // This is the mirrored test. At yaw 180, a nurse at z 95 gives -5 > -7.1
                        // and lies behind Alfred's z, so it plays the clip.
                        if (nurse.transform.position.z - alfredZ > -0.71f * Alfred_Control_Script.speed && nurse.transform.position.z < alfredZ)
                        GetComponent<Animation>().Play("Camera_Nurse");
                    }
                    else if (transform.eulerAngles.y > 269.999f && transform.eulerAngles.y < 270.001f)
                    {
                        if (nurse.transform.position.x - alfredX > -0.71f * Alfred_Control_Script.speed && nurse.transform.position.x < alfredX)
                        GetComponent<Animation>().Play("Camera_Nurse");
                    }
                }
            } 
        }
	}
}
