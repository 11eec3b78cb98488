/*
 * Animates the displayed diamond count, the static diamondsDelay, from its previous value toward
 * the Soomla StoreInventory balance of "diamond_currency_ID" over two seconds, playing
 * pointCountSfx once when a change starts. buffer holds the starting value and timeStop marks a
 * count that is running; both reset once the display matches the balance.
 */
using System;

[Serializable]
public class diamondCount : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int diamondsDelay;
    private float buffer;
    private bool timeStop;
    private float diamondsTime;
    public UnityEngine.AudioClip pointCountSfx;

    public virtual void Start()
    {
        diamondsDelay = Soomla.Store.StoreInventory.GetItemBalance("diamond_currency_ID");
        buffer = diamondsDelay;
    }
    public virtual void Update()
    {
        if (diamondsDelay != Soomla.Store.StoreInventory.GetItemBalance("diamond_currency_ID"))
        {
            if (!(timeStop))
            {
                diamondsTime = UnityEngine.Time.time;
                timeStop = true;
                this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(pointCountSfx, 1.0f);
            }
            // E.g. buffer 4 and balance 9 give 6.5 after one second, which floors to 6; Lerp
            // clamps t at 1, so after two seconds the display reaches 9.
            diamondsDelay = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Lerp(buffer, (float)Soomla.Store.StoreInventory.GetItemBalance("diamond_currency_ID"), (UnityEngine.Time.time - diamondsTime) / 2));
        }
        else
        {
            diamondsDelay = Soomla.Store.StoreInventory.GetItemBalance("diamond_currency_ID");
            buffer = diamondsDelay;
            timeStop = false;
        }
    }
    public virtual void Main()
    {
    }
}
