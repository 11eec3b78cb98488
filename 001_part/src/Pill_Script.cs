using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Pill_Script : MonoBehaviour
{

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
        // This starts a new coroutine every frame while hidden, so several 3 second timers overlap
        // and the earliest one re-enables the pill.
        if(!GetComponent<Renderer>().enabled)//if the pill model is off
        StartCoroutine(enable());

        // 185 degrees per second, scaled by timeScale so spinning stops during tutorials.
        transform.Rotate(0, 185 * Time.deltaTime, 0);
    }

    IEnumerator enable()//turns the pill back on after 3 seconds
    {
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
    }
}
