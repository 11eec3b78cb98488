/*
 * Creates the folder at start, then saves a screenshot at four times the screen resolution
 * whenever D is pressed.
 */
using UnityEngine;
using System.IO;

public class screenShots : MonoBehaviour 
{
		public string folder;
		
		void Start()
		{
				Directory.CreateDirectory(folder);
		}
		
		void Update()
		{
				// Frame 37 gives "folder/0037 shot.png"; frames above 9999 get more digits.
				string filename = string.Format("{0}/{1:D04} shot.png", folder, Time.frameCount);
				if (Input.GetKeyDown("d"))
				{ 
						Application.CaptureScreenshot(filename, 4);
				}
		}
}
