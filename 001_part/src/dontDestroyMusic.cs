/*
 * Marks its GameObject to survive scene loads as soon as it wakes.
 */
using System;

[Serializable]
public class dontDestroyMusic : UnityEngine.MonoBehaviour
{
    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    }
    public virtual void Main()
    {
    }
}
