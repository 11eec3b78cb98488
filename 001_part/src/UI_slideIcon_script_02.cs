/*
 * Drives a UI icon that shrinks to 48x48 and shows slideDisabledIcon while the static gorillaOn
 * flag is set, or while the object at index 1 of the spawner's bossesPool is active and less than
 * 50 units ahead of the tagged player along the player's facing axis. Start caches the player,
 * that boss object and the icon's starting size. Update applies the gorillaOn state first and
 * then, when the boss is active, lets main override it in the same frame with the distance test.
 * main does nothing while gorillaOn is set, so the gorilla state always wins.
 */
using System;

[Serializable]
public class UI_slideIcon_script_02 : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject alfred;
    private float alfredZ;
    private float alfredX;
    private UnityEngine.GameObject doc;
    private Alfred_Control_Script alfredScript;
    private spawner_script spawnerScript;
    public UnityEngine.GameObject slideDisabledIcon;
    /// <summary>
    /// Starting sizeDelta, used as the size to restore whenever the icon is not in its shrunk
    /// state.
    /// </summary>
    private UnityEngine.Vector2 iconSize;

    public virtual void Start()
    {
        this.alfred = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        this.alfredScript = ((Alfred_Control_Script)(this.alfred.GetComponent(typeof(Alfred_Control_Script))));
        this.spawnerScript = ((spawner_script)UnityEngine.GameObject.Find("spawner").GetComponent(typeof(spawner_script)));
        // Requires bossesPool to hold at least two entries, or Start throws.
        this.doc = spawnerScript.bossesPool[1];
        iconSize = this.GetComponent<UnityEngine.RectTransform>().sizeDelta;
    }
    public virtual void Update()
    {
        alfredZ = alfred.transform.position.z;
        alfredX = alfred.transform.position.x;

        // Runs every frame before main, so with the boss inactive this alone decides the icon, and
        // with gorillaOn cleared it resets the icon to normal before main tests distance.
        if (Alfred_Control_Script.gorillaOn)
        {
            this.GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(48, 48);
            slideDisabledIcon.SetActive(true);
        }
        else
        {
            this.GetComponent<UnityEngine.RectTransform>().sizeDelta = iconSize;
            slideDisabledIcon.SetActive(false);
        }

        // Ordering matters: main runs after the gorillaOn block so its result is the one left on
        // screen for this frame.
        if (doc.activeSelf) main();
    }
    public virtual void main()
    {
        if (!Alfred_Control_Script.gorillaOn)
        {
            // Yaw must be within 0.001 degrees of 0, 90, 180 or 270; any other yaw matches no
            // branch, leaving the normal size set earlier in Update.
            if ((alfred.transform.eulerAngles.y > -0.001f) && (alfred.transform.eulerAngles.y < 0.001f))
            {
                // Facing +Z, the boss must be strictly ahead and under 50 units away, e.g. player
                // z 100 and boss z 140 gives 40, so the icon shrinks and the overlay shows.
                if ((doc.transform.position.z > this.alfredZ) && (doc.transform.position.z - this.alfredZ < 50))
                {
                    this.GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(48, 48);
                    slideDisabledIcon.SetActive(true);
                }
                else
                {
                    this.GetComponent<UnityEngine.RectTransform>().sizeDelta = iconSize;
                    slideDisabledIcon.SetActive(false);
                } //front                
            }
            else if ((alfred.transform.eulerAngles.y > 89.999f) && (alfred.transform.eulerAngles.y < 90.001f))
            {
                // A yaw of 90 faces +X, so the same window is measured on x.
                if ((doc.transform.position.x > this.alfredX) && (doc.transform.position.x - this.alfredX < 50))
                {
                    this.GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(48, 48);
                    slideDisabledIcon.SetActive(true);
                }
                else
                {
                    this.GetComponent<UnityEngine.RectTransform>().sizeDelta = iconSize;
                    slideDisabledIcon.SetActive(false);
                } //left
            }
            else if ((alfred.transform.eulerAngles.y > 179.999f) && (alfred.transform.eulerAngles.y < 180.001f))
            {
                // A yaw of 180 faces -Z, so the z difference must fall between -50 and 0.
                if ((doc.transform.position.z < this.alfredZ) && (doc.transform.position.z - this.alfredZ > -50))
                {
                    this.GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(48, 48);
                    slideDisabledIcon.SetActive(true);
                }
                else
                {
                    this.GetComponent<UnityEngine.RectTransform>().sizeDelta = iconSize;
                    slideDisabledIcon.SetActive(false);
                } //back
            }
            else if ((alfred.transform.eulerAngles.y > 269.999f) && (alfred.transform.eulerAngles.y < 270.001f))
            {
                // A yaw of 270 faces -X, so the x difference must fall between -50 and 0.
                if ((doc.transform.position.x < this.alfredX) && (doc.transform.position.x - this.alfredX > -50))
                {
                    this.GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(48, 48);
                    slideDisabledIcon.SetActive(true);
                }
                else
                {
                    this.GetComponent<UnityEngine.RectTransform>().sizeDelta = iconSize;
                    slideDisabledIcon.SetActive(false);
                }
            }
        }
    }
    public virtual void Main()
    {
    }
}
