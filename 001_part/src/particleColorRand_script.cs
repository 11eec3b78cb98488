/*
 * Gives this particle system a new weighted random start colour each time its object passes
 * another 360 units forward along z.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class particleColorRand_script : UnityEngine.MonoBehaviour
{
	private UnityEngine.ParticleSystem ps;
	
	public UnityEngine.Color32 green;
	
	public UnityEngine.Color32 grey;
	
	public UnityEngine.Color32 black;
	
	public UnityEngine.Color32 blue;
	
	public UnityEngine.Color32 pink;
	
	private UnityEngine.Color32[] partColor;
	
	private float partZ;
	
	public particleColorRand_script()
	{
		
	}
	
	public virtual void  Start()
	{
		// Twenty slots weight the draw: grey 10, blue 3, pink 3, green 3, black 1, so grey comes
		// up half the time.
		partColor = ((UnityEngine.Color32[]) new UnityScript.Lang.Array(new object[]{blue, blue, blue, pink, pink, pink, grey, grey, grey, grey, grey, grey, grey, grey, grey, grey, green, green, green, black}).ToBuiltin(typeof(UnityEngine.Color32)));
		ps = ((UnityEngine.ParticleSystem) this.GetComponent(typeof(UnityEngine.ParticleSystem)));
		partZ = base.transform.position.z;
	}
	
	public virtual void  Update()
	{
		partRand();
	}
	
	public virtual void  partRand()
	{
		// partZ starts at the spawn z, so the first pick happens on the first frame. Each pick
		// moves the threshold 360 further, for example 0, 360, 720. Moving backward never triggers
		// a pick.
		if (base.transform.position.z >= partZ)
		{
			// Integer Range excludes its maximum, so the index runs 0 to 19.
			ps.startColor = ((UnityEngine.Color) partColor[UnityEngine.Random.Range(0, ((System.Array) partColor).Length)]);
			partZ += 360;
		}
	}
	
	public virtual void  Main()
	{
	}
}
