/*
 * On enable, shows the login button while FB reports no logged-in user; on disable, always hides
 * it.
 */
using UnityEngine;

public class fbLoginStatus : MonoBehaviour
{
		public GameObject fbLoginBtn;


		void OnEnable()
		{
				if(!FB.IsLoggedIn)
				{
						fbLoginBtn.SetActive(true);
				}
		}

		void OnDisable()
		{
				fbLoginBtn.SetActive(false);
		}
}
