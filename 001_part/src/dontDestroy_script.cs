/*
 * Keeps one persistent instance across scene loads: the first to wake stores itself in the static
 * field and survives loads, and any later instance whose Awake finds a different stored instance
 * destroys its own GameObject. GetInstance returns the stored instance, or null before any Awake.
 */
using System;

[Serializable]
public class dontDestroy_script : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    private static dontDestroy_script instance;

    public static dontDestroy_script GetInstance()
    {
        return instance;
    }
    public virtual void Awake()
    {
        if ((UnityEngine.Object)instance != (UnityEngine.Object)null && (UnityEngine.Object)instance != (UnityEngine.Object)this)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        }
    }
    public virtual void Main()
    {
    }
}
