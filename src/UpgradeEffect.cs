/*
 * Generates a resource over time for one upgrade slot. Update computes the per-second amount from
 * CoinsHandler.Item for UpgradeID and pays it once a second through AddPoints. Gold instances
 * (ResID 0) also publish their rate into the shared CountAll table and resum AddPerSecAll.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeEffect : MonoBehaviour{
public int UpgradeID;
[System.NonSerialized]
public static int Count = 0;
[System.NonSerialized]
public static int[] CountAll = new int[50]; //Count for number of member of array
public int AddPerSec = 0;
private int RealAdd = 0;
[System.NonSerialized]
public static int AddPerSecAll = 0;//Add per sec.
public float LevelModifer;
private float SecCounter = 0;
public int ResID = 0; //0-Gold,1-Ruby
/////////////////////////////////////////PUBLIC///////////////////////////////////////////////////////////

public virtual void Awake () {
	// Every instance's Awake clears the whole shared array.
	Count = CountAll.Length - 1;
	while (Count != -1) {
		CountAll[Count]=0;
	    Count--;
	}
}

// Update is called once per frame
public virtual void Update () {
// The result is truncated to int. For example, AddPerSec 2, an Item value of 3 and LevelModifer
// 1.5 give 9.
RealAdd = (int)(AddPerSec * (CoinsHandler.Item[UpgradeID]*LevelModifer));
if (SecCounter > 0) {
SecCounter -= 1 * Time.deltaTime;
} else {
SecCounter = 1;
AddPoints();
}
if(ResID == 0) {
CountAll [UpgradeID] = RealAdd;
Count = CountAll.Length - 1;
AddPerSecAll = 0;
while (Count != -1) {
	AddPerSecAll=CountAll [Count]+ AddPerSecAll;
	Count--;
}
}
}

public virtual void AddPoints () {
	// Nothing is paid while the Item value for this slot is 0 or less.
	if (CoinsHandler.Item [UpgradeID] > 0) CoinsHandler.GiveCoin (RealAdd, ResID);
}
}
