/*
 * Decides once in Start whether this object stays active, with a chance set by ChanseOnAppear. The
 * random generator is seeded from UMHar.LevelSeed, so the same seed and object order repeat the
 * same choices.
 */
using System;
using UnityEngine;


#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618

[Serializable]
public class RandomObject : MonoBehaviour
{
	private GameObject ThisObject;
	public int ChanseOnAppear = 100;
	private int RandomVal;

	[NonSerialized] public static int Mod;


	public virtual void Awake()
	{
		RandomObject.Mod = 0;
	}
	
	
	public virtual void Start()
	{
		ThisObject = this.gameObject;
		// Each instance reseeds with an offset that grows by 33 per object, so the result depends
		// on the order in which Start runs.
		UnityEngine.Random.seed = UMHar.LevelSeed + RandomObject.Mod;
		RandomObject.Mod += 33;
		// Range with ints excludes 101, giving 0 to 100: a chance of 100 never hides the object,
		// and 30 keeps it for 31 of the 101 values.
		RandomVal = UnityEngine.Random.Range(0, 101);
		
		if (RandomVal > ChanseOnAppear)
		{
			ThisObject.SetActive(false);
		}
	}
	
	
	public virtual void Main()
	{
	}
}
