/*
 * Fakes a pointer click on the assigned pause button whenever Unity sends the application-pause
 * message.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine;

[Serializable]
public class suspend : MonoBehaviour
{
    PointerEventData pointer = new PointerEventData(EventSystem.current);
	public GameObject pauseBtn;

	public virtual void OnApplicationPause()
	{
		ExecuteEvents.Execute(pauseBtn, pointer, ExecuteEvents.pointerClickHandler);
	}
}
