using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Pill_Script : MonoBehaviour
{
    private bool respawning;//a respawn timer is running

    /// <summary>
    /// Any collider entering the trigger hides the pill; the layer or tag of other is not checked.
    /// </summary>
    void OnTriggerEnter(Collider other)//when the colliders hits player
    {
        GetComponent<Renderer>().enabled = false;//turns off the pill model

        if(gameObject.transform.childCount > 0)//if the pill has a child, turn the child glow off
        transform.GetChild(0).gameObject.SetActive(false);
    }

    void Update()// spins the pill
    {
        // One 3 second timer at a time re-enables the pill.
        if(!GetComponent<Renderer>().enabled && !respawning)//if the pill model is off
        StartCoroutine(enable());

        // 185 degrees per second, scaled by timeScale so spinning stops during tutorials.
        transform.Rotate(0, 185 * Time.deltaTime, 0);
    }

    void OnDisable()//deactivating stops the timer; the next Update starts it again
    {
        respawning = false;
    }

    IEnumerator enable()//turns the pill back on after 3 seconds
    {
        respawning = true;
        // WaitForSeconds uses scaled time, so a paused tutorial also delays the respawn.
        if(gameObject.transform.childCount > 0)//if pill has a glowing child, turn that back on as well
        {
            yield return new WaitForSeconds(3.0f);//wait 3 seconds
            GetComponent<Renderer>().enabled = true;
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(3.0f);//wait 3 seconds
            GetComponent<Renderer>().enabled = true;
        }
        respawning = false;
    }
}
