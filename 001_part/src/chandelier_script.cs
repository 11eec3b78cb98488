/*
 * Each time the object's z reaches the stored threshold, turns off every chand object, turns on
 * one at random and moves the threshold 360 units further. Start sets the threshold to the
 * starting z, so the first pick happens on the first Update.
 */
using System;

[Serializable]
public class chandelier_script : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] chand;
    private float chandZ;

    public virtual void Start()
    {
        this.chandZ = transform.position.z;
    }
    public virtual void Update()
    {
        chandRand();
    }
    public virtual void chandRand()
    {
        if (!(transform.position.z < this.chandZ))
        {
            int i;
            for (i = 0; i < chand.Length; i++)
                this.chand[i].SetActive(false);
            // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1
            // can be chosen; an empty array throws here.
            this.chand[UnityEngine.Random.Range(0, chand.Length)].SetActive(true);
            this.chandZ += 360;
        }
    }
    public virtual void Main()
    {
    }
}
