/*
 * Spins at 170 degrees per second about Y, and on any trigger contact hides its parent, or itself
 * when it has no parent.
 */
using System;

[Serializable]
public class creamSoda_Script : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        // Hiding the parent removes the whole pickup group along with this object.
        if ((UnityEngine.Object)this.gameObject.transform.parent) this.gameObject.transform.parent.gameObject.SetActive(false);
        else this.gameObject.SetActive(false);
    }
    public virtual void Update()
    {
        transform.Rotate(0, 170 * UnityEngine.Time.deltaTime, 0);
    }
    public virtual void Main()
    {
    }
}
