/*
 * Animates the displayed canister count, the static canistersDelay, from its previous value toward
 * the "Canisters" PlayerPrefs value over two seconds, playing pointCountSfx once when a change
 * starts. buffer holds the starting value and timeStop marks a count that is running; both reset
 * once the display matches the stored value.
 */
using System;

[Serializable]
public class canisterCount : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int canistersDelay;
    private float buffer;
    private bool timeStop;
    private float canistersTime;
    public UnityEngine.AudioClip pointCountSfx;
    public UnityEngine.GameObject gameOver_canvas;

    public virtual void Start()
    {
        // If the game-over canvas is already active, the static value kept from earlier is the
        // start point, so the count rises from what was last displayed.
        if (!gameOver_canvas.activeSelf)
        {
            canistersDelay = UnityEngine.PlayerPrefs.GetInt("Canisters");
            buffer = canistersDelay;
        }
        else buffer = canistersDelay;
    }
    public virtual void Update()
    {
        if (canistersDelay != UnityEngine.PlayerPrefs.GetInt("Canisters"))
        {
            if (!(timeStop))
            {
                canistersTime = UnityEngine.Time.time;
                timeStop = true;
                this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(pointCountSfx, 1.0f);
            }
            // E.g. buffer 10 and target 30 give 20 after one second; Lerp clamps t at 1 after two
            // seconds, so the count reaches 30 and the else branch resets.
            canistersDelay = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Lerp(buffer, (float)UnityEngine.PlayerPrefs.GetInt("Canisters"), (UnityEngine.Time.time - canistersTime) / 2));
        }
        else
        {
            canistersDelay = UnityEngine.PlayerPrefs.GetInt("Canisters");
            buffer = canistersDelay;
            timeStop = false;
        }
    }
    public virtual void Main()
    {
    }
}
