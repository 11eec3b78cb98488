/*
 * Each call to checkLoginState shows the recommend button while FB reports a logged-in user and
 * hides it otherwise.
 */
using UnityEngine;

public class fbCheckLoginState : MonoBehaviour
{
		public GameObject recommendBtn;

		public void checkLoginState()
		{
				if (FB.IsLoggedIn)
				{
						recommendBtn.SetActive(true);
				}
				else
				{
						recommendBtn.SetActive(false);
				}
		}
}
