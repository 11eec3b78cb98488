/*
 * Runs when the menu scene starts and picks one of two layouts. After a finished run (the gameOver
 * pref at 1) it switches to the game-over panel, clears the flag, may ask for a player name and
 * spawns the character just played. Otherwise bubbleSkin spawns the equipped character higher up
 * and larger. Both spawn paths find a prefab by the position of an item ID in skinsItemIds, so
 * that list and squadSkins must share one order.
 */
using System;
using UnityScript.Lang;
using System.Net;
using System.ComponentModel;

[Serializable]
public class gameOverCheck : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject mainMenuPanel;
	
	public UnityEngine.GameObject gameOverPanel;
	
	public UnityEngine.GameObject namePanel;
	
	/// <summary>
	/// Index i here selects squadSkins[i]. The indices 5, 10, 15, 20 and 26 used in Start are the
	/// first entry of each name group in this list.
	/// </summary>
	private UnityScript.Lang.Array skinsItemIds;
	
	/// <summary>
	/// Model spawned on the game-over screen; exit destroys it.
	/// </summary>
	private UnityEngine.GameObject equippedSkin;
	
	/// <summary>
	/// Model spawned by bubbleSkin; destroyBubbleSkin removes it.
	/// </summary>
	private UnityEngine.GameObject equippedBubbleSkin;
	
	/// <summary>
	/// Prefabs in the same order as skinsItemIds, so an equipped ID at position i spawns entry i.
	/// </summary>
	public UnityEngine.GameObject[] squadSkins;
	
	// The address CheckForInternet opens; the name prompt shows only when it answers.
	public string internetCheckUrl = "http://www.dreamlo.com";
	
	// The text typed into namePanel's input field.
	public UnityEngine.UI.Text nameText;
	
	public gameOverCheck()
	{
		
	}
	
	
	public virtual void  Start()
	{
		// Filled before either branch because both spawn paths below read it.
		skinsItemIds = new UnityScript.Lang.Array(new object[]{"alfred", "alfredVillager", "alfredFisherman", "alfredGolfer", "alfredHawaiian", "lulu", "luluGreen", "luluBlue", "luluOrange", "luluPink", "dash", "dashBlack", "dashBlue", "dashRed", "dashGreen", "vs", "vsBlue", "vsGreen", "vsPink", "vsYellow", "igor", "igorProm", "igorSailor", "igorBaseball", "igorClownBlue", "igorClownBrown", "bolts", "boltsBlue", "boltsRed", "boltsMohawk", "boltsNinja"});
		if (UnityEngine.PlayerPrefs.GetInt("gameOver") == 1)
		{
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("gameMusic"));
			mainMenuPanel.SetActive(false);
			gameOverPanel.SetActive(true);
			// Clearing the flag sends a later load of this scene to the menu branch; loadLevel
			// reads the same key to choose between the run and menu scenes.
			UnityEngine.PlayerPrefs.SetInt("gameOver", 0);
			// The name prompt only appears for players without a stored name and only when the
			// leaderboard host answers. The check runs off the main thread, so a slow or absent
			// network does not hold up the scene.
			if (!UnityEngine.PlayerPrefs.HasKey("name"))
			{
				StartCoroutine(showNamePanel(System.Threading.Tasks.Task.Run(() => CheckForInternet())));
			}
			// A run played with a randomly offered locked character shows that character's base
			// model instead of the equipped one. The flag is cleared, so this happens on one
			// game-over screen only. Any stored name other than the five below spawns nothing.
			if (UnityEngine.PlayerPrefs.GetInt("randomCharOver") == 1)
			{
				UnityEngine.PlayerPrefs.SetInt("randomCharOver", 0);
				if (UnityEngine.PlayerPrefs.GetString("randomLockedChar") == "lulu")
				{
					equippedSkin = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(squadSkins[5], new UnityEngine.Vector3(150, 215, - 140), squadSkins[5].transform.rotation));
				}
				else if (UnityEngine.PlayerPrefs.GetString("randomLockedChar") == "dash")
				{
					equippedSkin = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(squadSkins[10], new UnityEngine.Vector3(150, 215, - 140), squadSkins[10].transform.rotation));
				}
				else if (UnityEngine.PlayerPrefs.GetString("randomLockedChar") == "vs")
				{
					equippedSkin = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(squadSkins[15], new UnityEngine.Vector3(150, 215, - 140), squadSkins[15].transform.rotation));
				}
				else if (UnityEngine.PlayerPrefs.GetString("randomLockedChar") == "igor")
				{
					equippedSkin = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(squadSkins[20], new UnityEngine.Vector3(150, 215, - 140), squadSkins[20].transform.rotation));
				}
				else if (UnityEngine.PlayerPrefs.GetString("randomLockedChar") == "bolts")
				{
					equippedSkin = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(squadSkins[26], new UnityEngine.Vector3(150, 215, - 140), squadSkins[26].transform.rotation));
				}
			}
			else
			{
				// Spawns the first equipped ID in list order and stops. If none is equipped, no
				// model appears.
				for (int i = 0; i < skinsItemIds.length; i++)
				{
					object itemId = skinsItemIds[i];
					// The Array holds plain objects, so each entry is coerced to string before the
					// inventory lookup.
					if (!(itemId is string))
						itemId = Boo.Lang.Runtime.RuntimeServices.Coerce(itemId, typeof(string));
					if (Soomla.Store.StoreInventory.IsVirtualGoodEquipped(((string) itemId)))
					{
						equippedSkin = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(squadSkins[i], new UnityEngine.Vector3(150, 215, - 140), squadSkins[i].transform.rotation));
						break;
					}
				}
			}
			// Only a score of 80 or more adds one to tryChar; 79 does not.
			if (UnityEngine.PlayerPrefs.GetInt("Score") > 79)
				UnityEngine.PlayerPrefs.SetInt("tryChar", UnityEngine.PlayerPrefs.GetInt("tryChar") + 1);
		}
		else
		{
			bubbleSkin();
		}
	}
	
	public virtual void  exit()
	{
		UnityEngine.Object.Destroy(this.equippedSkin);
	}
	
	/// <summary>
	/// Same first-equipped search as Start, but the model is placed at y 316 rather than 215 and
	/// scaled to 24 on every axis.
	/// </summary>
	public virtual void  bubbleSkin()
	{
		for (int i = 0; i < skinsItemIds.length; i++)
		{
			object itemId = skinsItemIds[i];
			if (!(itemId is string))
				itemId = Boo.Lang.Runtime.RuntimeServices.Coerce(itemId, typeof(string));
			if (Soomla.Store.StoreInventory.IsVirtualGoodEquipped(((string) itemId)))
			{
				equippedBubbleSkin = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(squadSkins[i], new UnityEngine.Vector3(150, 316, - 140), squadSkins[i].transform.rotation));
				equippedBubbleSkin.transform.localScale = new UnityEngine.Vector3(24, 24, 24);
				break;
			}
		}
	}
	
	// namePanel's OK button: stores the typed name, which highScore sends to the leaderboard.
	public virtual void  saveName()
	{
		UnityEngine.PlayerPrefs.SetString("name", nameText.text);
		namePanel.SetActive(false);
	}
	
	public virtual void  destroyBubbleSkin()
	{
		UnityEngine.Object.Destroy(equippedBubbleSkin);
	}
	
	/// <summary>
	/// Waits for the connectivity check frame by frame; the name panel opens only when the stream
	/// was actually obtained.
	/// </summary>
	public virtual System.Collections.IEnumerator showNamePanel(System.Threading.Tasks.Task<bool> check)
	{
		// Yielding null resumes on the next frame, so Result is read only after the task has
		// finished and the main thread never blocks.
		while (!check.IsCompleted)
			yield return null;
		if (check.Result)
			namePanel.SetActive(true);
	}
	
	/// <summary>
	/// Runs on a worker thread through Task.Run, so it reads only the URL field and touches no
	/// Unity objects. Any exception gives false. True means only that a response stream opened. The
	/// finally block disposes the client and the stream on both paths.
	/// </summary>
	public virtual bool CheckForInternet()
	{
		System.Net.WebClient client = default(System.Net.WebClient);
		System.IO.Stream stream = default(System.IO.Stream);
		
		try
		{
			client = new System.Net.WebClient();
			 
			stream = client.OpenRead(internetCheckUrl);
			return true;
		}
		catch (System.Exception)
		{
			return false;
		}
		finally
		{
			if ((client != null))
				((System.ComponentModel.Component) client).Dispose();
			if ((stream != null))
			{
				 
				stream.Dispose();
			}
		} 
	}
	
	public virtual void  Main()
	{
	}
}
