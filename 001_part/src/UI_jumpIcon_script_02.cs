/*
 * Shows a jump-disabled warning on a UI icon while the first boss in the spawner pool is close
 * ahead of the player. Start caches the player, the spawner's first boss (nurse) and the icon's
 * original size. Each frame, Update reads the player's position. While that boss is active, main
 * checks whether the player is facing one of the four axis directions and whether the boss is
 * within 50 units in front. If so, the icon grows to 48x48 and jumpDisabledIcon is shown;
 * otherwise both return to normal.
 */
using UnityEngine;

[System.Serializable]
public class UI_jumpIcon_script_02 : MonoBehaviour {
	private GameObject alfred;
	private float alfredZ;
	private float alfredX;
	private GameObject nurse;
	private Alfred_Control_Script alfredScript;
	private spawner_script spawnerScript;
	public GameObject jumpDisabledIcon;
	/// <summary>
	/// Original sizeDelta captured in Start, used to undo the 48x48 enlargement.
	/// </summary>
	private Vector2 iconSize;

	public virtual void Start() {
		alfred = GameObject.FindGameObjectWithTag("Player");
		alfredScript = ((Alfred_Control_Script)(alfred.GetComponent(typeof(Alfred_Control_Script))));
		spawnerScript = ((spawner_script)(GameObject.Find("spawner").GetComponent(typeof(spawner_script))));
		// Requires a GameObject named "spawner" whose bossesPool has at least one entry; element 0
		// is the only boss this icon watches.
		nurse = spawnerScript.bossesPool[0];
		iconSize = GetComponent<RectTransform>().sizeDelta;
    }

	public virtual void Update() {
		alfredZ = alfred.transform.position.z;
		alfredX = alfred.transform.position.x;
		// The warning is only evaluated while the first boss in the spawner pool is active;
		// otherwise the icon is back to its normal size with the marker hidden.
		if(nurse.activeSelf) main();
		else {
			GetComponent<RectTransform>().sizeDelta = iconSize;
			jumpDisabledIcon.SetActive(false);
		}
		// Runs after the boss branch, so whenever gorillaOn is set the icon ends the frame at
		// normal size with the marker hidden.
		if(Alfred_Control_Script.gorillaOn){
			GetComponent<RectTransform>().sizeDelta = iconSize;
			jumpDisabledIcon.SetActive(false);
		}
    }

	public virtual void main() {
		if(!Alfred_Control_Script.gorillaOn){
			// Each block matches a yaw within 0.001 degrees of an axis, so the check applies only
			// when the player faces exactly along it. If no block matches, the icon keeps whatever
			// state it had last frame.
			if(alfred.transform.eulerAngles.y > -0.001f) {
				if(alfred.transform.eulerAngles.y < 0.001f) {
					// Facing 0 degrees means looking along +z. For example, with the player at
					// z=100, a boss at z=130 gives a gap of 30, which is under 50, so the warning
					// shows; a boss at z=160 hides it.
					if(nurse.transform.position.z > alfredZ && nurse.transform.position.z - alfredZ < 50) {
						GetComponent<RectTransform>().sizeDelta = new Vector2(48, 48);
						jumpDisabledIcon.SetActive(true);
					}
					else {
						GetComponent<RectTransform>().sizeDelta = iconSize;
						jumpDisabledIcon.SetActive(false);
					}
					return;
				}
			}
			if(alfred.transform.eulerAngles.y > 89.999f) {
				if(alfred.transform.eulerAngles.y < 90.001f) {
					// At 90 degrees the player looks along +x, so the same 50-unit window is
					// measured on x.
					if(nurse.transform.position.x > alfredX && nurse.transform.position.x - alfredX < 50) {
						GetComponent<RectTransform>().sizeDelta = new Vector2(48, 48);
						jumpDisabledIcon.SetActive(true);
					}
					else {
						GetComponent<RectTransform>().sizeDelta = iconSize;
						jumpDisabledIcon.SetActive(false);
					}
					return;
				}
			}
			if(alfred.transform.eulerAngles.y > 179.999f) {
				if(alfred.transform.eulerAngles.y < 180.001f) {
					// At 180 degrees the player looks along -z: the boss must be behind in z and
					// less than 50 units below the player's z.
					if(nurse.transform.position.z < alfredZ && nurse.transform.position.z - alfredZ > -50) {
						GetComponent<RectTransform>().sizeDelta = new Vector2(48, 48);
						jumpDisabledIcon.SetActive(true);
					}
					else {
						GetComponent<RectTransform>().sizeDelta = iconSize;
						jumpDisabledIcon.SetActive(false);
					}
					return;
				}
			}
			if(alfred.transform.eulerAngles.y > 269.999f) {
				if(alfred.transform.eulerAngles.y < 270.001f) {
					if(nurse.transform.position.x < alfredX && nurse.transform.position.x - alfredX > -50) {
						GetComponent<RectTransform>().sizeDelta = new Vector2(48, 48);
						jumpDisabledIcon.SetActive(true);
					}
					else {
						GetComponent<RectTransform>().sizeDelta = iconSize;
						jumpDisabledIcon.SetActive(false);
					}
					return;
				}
			}
		}
	}

	public virtual void Main() {
		
	}
}
