/*
 * Holds three scene object references: powerUpsBg, timerCircle and gorillaIcon. The class defines
 * no behaviour that uses them.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class gorillaTimer : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject powerUpsBg;
	
	public UnityEngine.GameObject timerCircle;
	
	public UnityEngine.GameObject gorillaIcon;
	
	public gorillaTimer()
	{
		
	}
	
	public virtual void  Main()
	{
	}
}
