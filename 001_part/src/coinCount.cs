/*
 * Animates the displayed coin count, the static coinsDelay, from its previous value toward the
 * Soomla StoreInventory balance of "coin_currency_ID" over two seconds, playing pointCountSfx once
 * when a change starts. buffer holds the starting value and timeStop marks a count that is
 * running; both reset once the display matches the balance.
 */
using System;

[Serializable]
public class coinCount : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int coinsDelay;
    private float buffer;
    private bool timeStop;
    private float coinsTime;
    public UnityEngine.AudioClip pointCountSfx;

    public virtual void Start()
    {
        coinsDelay = Soomla.Store.StoreInventory.GetItemBalance("coin_currency_ID");
        buffer = coinsDelay;
    }
    public virtual void Update()
    {
        if (coinsDelay != Soomla.Store.StoreInventory.GetItemBalance("coin_currency_ID"))
        {
            if (!(timeStop))
            {
                coinsTime = UnityEngine.Time.time;
                timeStop = true;
                this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(pointCountSfx, 1.0f);
            }
            // E.g. buffer 100 and balance 150 give 125 after one second; Lerp clamps t at 1, so
            // after two seconds the display equals the balance and the else branch resets.
            coinsDelay = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Lerp(buffer, (float)Soomla.Store.StoreInventory.GetItemBalance("coin_currency_ID"), (UnityEngine.Time.time - coinsTime) / 2));
        }
        else
        {
            coinsDelay = Soomla.Store.StoreInventory.GetItemBalance("coin_currency_ID");
            buffer = coinsDelay;
            timeStop = false;
        }
    }
    public virtual void Main()
    {
    }
}
