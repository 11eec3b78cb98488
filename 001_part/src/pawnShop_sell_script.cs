/*
 * Pawn shop counter: trades canisters stored in PlayerPrefs for coins at five to one. It drives
 * the shopkeeper's Animator and this object's AudioSource with randomly chosen voice lines. Awake
 * caches both components, and each enable plays a greeting. Sell either completes the trade with a
 * thank-you line or falls back to one of three refusal lines.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class pawnShop_sell_script : UnityEngine.MonoBehaviour
{
	private int canisterCount;
	
	private int newCanisterCount;
	
	private int coinCount;
	
	public UnityEngine.GameObject canisters;
	
	public UnityEngine.GameObject witch;
	
	private UnityEngine.Animator witchAnim;
	
	public UnityEngine.AudioClip pigsClip;
	
	public UnityEngine.AudioClip notEnoughClip;
	
	public UnityEngine.AudioClip atLeastFiveClip;
	
	public UnityEngine.AudioClip golderDinnerClip;
	
	public UnityEngine.AudioClip pleasureClip;
	
	public UnityEngine.AudioClip sleepyClip;
	
	public UnityEngine.AudioClip helloClip;
	
	private UnityEngine.AudioSource audioS;
	
	public pawnShop_sell_script()
	{
		
	}
	
	public virtual void  Awake()
	{
		// Cached once here; Sell and all three voice methods use these fields.
		witchAnim = ((UnityEngine.Animator) witch.GetComponent(typeof(UnityEngine.Animator)));
		audioS = ((UnityEngine.AudioSource) this.GetComponent(typeof(UnityEngine.AudioSource)));
	}
	
	public virtual void  OnEnable()
	{
		hello();
	}
	
	public virtual void  Sell()
	{
		this.canisterCount = UnityEngine.PlayerPrefs.GetInt("Canisters");
		// Five canisters is the minimum; with four or fewer only a refusal plays.
		if (this.canisterCount > 4)
		{
			// Example: 13 canisters leave 13 % 5 = 3 stored and pay 13 / 5 = 2 coins. Integer
			// division already rounds down, so FloorToInt leaves the value unchanged.
			newCanisterCount = this.canisterCount % 5;
			UnityEngine.PlayerPrefs.SetInt("Canisters", newCanisterCount);
			canisters.GetComponent<UnityEngine.UI.Text>().text = newCanisterCount.ToString();
			this.coinCount = UnityEngine.Mathf.FloorToInt(this.canisterCount / 5);
			Soomla.Store.StoreInventory.GiveItem("coin_currency_ID", this.coinCount);
			// pleasure() stops the source first, so the sale sound starts after it.
			pleasure();
			this.GetComponent<UnityEngine.AudioSource>().Play();
		}
		else
		{
			notEnough();
		}
	}
	
	public virtual void  notEnough()
	{
		// Integer Range excludes its maximum, so randNum is 1, 2 or 3, one per refusal line.
		int randNum = UnityEngine.Random.Range(1, 4);
		if (randNum == 1)
		{
			// A new refusal is skipped while any of the three refusal states is current on layer
			// 0, so repeated taps do not restart a line.
			if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.pigsCant"))
				if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.notEnough"))
					if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.atLeastFive"))
					{
						witchAnim.SetTrigger("NotEnoughCond");
						audioS.Stop();
						audioS.PlayOneShot(notEnoughClip, 1.0F);
					}
		}
		else if (randNum == 2)
		{
			if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.pigsCant"))
				if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.notEnough"))
					if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.atLeastFive"))
					{
						witchAnim.SetTrigger("PigsCantCond");
						audioS.Stop();
						audioS.PlayOneShot(pigsClip, 1.0F);
					}
		}
		else if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.pigsCant"))
			if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.notEnough"))
				if (!witchAnim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.atLeastFive"))
				{
					witchAnim.SetTrigger("AtLeastFiveCond");
					audioS.Stop();
					audioS.PlayOneShot(atLeastFiveClip, 1.0F);
				}
	}
	
	public virtual void  pleasure()
	{
		// randNum is 1 or 2, so each thank-you line has even odds.
		int randNum = UnityEngine.Random.Range(1, 3);
		if (randNum == 1)
		{
			witchAnim.SetTrigger("GoldenDinnerCond");
			audioS.Stop();
			audioS.PlayOneShot(golderDinnerClip, 1.0F);
		}
		else
		{
			witchAnim.SetTrigger("PleasureDoingCond");
			audioS.Stop();
			audioS.PlayOneShot(pleasureClip, 1.0F);
		}
	}
	
	public virtual void  hello()
	{
		// Unlike the other lines, the greeting does not stop the source first, so it can overlap
		// sound already playing.
		int randNum = UnityEngine.Random.Range(1, 3);
		if (randNum == 1)
		{
			witchAnim.SetTrigger("SleepyHeadCond");
			audioS.PlayOneShot(sleepyClip, 1.0F);
		}
		else
		{
			witchAnim.SetTrigger("HelloWhatCond");
			audioS.PlayOneShot(helloClip, 1.0F);
		}
	}
	
	public virtual void  Main()
	{
	}
}
