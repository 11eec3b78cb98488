/*
 * On enable, shows the login button only when the FBInitialLogIn preference key is absent; on
 * disable, always hides it.
 */
using UnityEngine;

public class fbInitialLoginStatus : MonoBehaviour
{
		public GameObject fbLoginBtn;


		void OnEnable()
		{
				if(!PlayerPrefs.HasKey("FBInitialLogIn"))
				{
						fbLoginBtn.SetActive(true);
				}
		}

		void OnDisable()
		{
				fbLoginBtn.SetActive(false);
		}
}
