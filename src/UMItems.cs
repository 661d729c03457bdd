/*
 * Holds the inventory as static arrays shared by all scripts: item counts indexed by item ID, key
 * flags 1 to 10 and eleven visited-location flags. Awake copies the Inspector's InventorySize and
 * pictures into the statics. The save, load and reset methods then walk item IDs from that size
 * down to 1, keys 1 to 10 and locations 10 down to 0, using PlayerPrefs int keys. Update runs
 * ResetItems when UMStats.ResetItems is set, and GiveItem adds counts and can announce them.
 */
using UnityEngine;

[System.Serializable]
public class UMItems  : MonoBehaviour 
{
	[System.NonSerialized]
    public static int InventSize = 40;

	[System.NonSerialized]
	public static string ItemName ="";

	public int InventorySize =40;


	/// <summary>
	/// Inventory size captured in Awake. The loops copy it into InventSize and count that down to
	/// 0, so InventSize reads 0 after them while IS keeps the size; before Awake this is 0 and the
	/// item loops do nothing.
	/// </summary>
	[System.NonSerialized]
	public static int IS;
	public Texture2D[] ItemPic;


	/// <summary>
	/// These first allocations use the default size of 40. Awake replaces IP with the Inspector
	/// array and grows Item, keeping its counts, for an InventorySize above 40.
	/// </summary>
	[System.NonSerialized]
	public static Texture2D[] IP = new Texture2D[InventSize +1];

	[System.NonSerialized]
	public static int[] Item = new int[InventSize +1];
    [System.NonSerialized]
    public static int[] Key = new int[11];
    [System.NonSerialized]
    public static int[] VisitedLocations =  new int[11];
    /// <summary>
    /// Shared loop counter for the VisitedLocations loops; each leaves it at -1.
    /// </summary>
    [System.NonSerialized]
    public static int Counter = 0;


/// <summary>
/// Sizes ItemPic from InventorySize's initial 40, giving 41 entries so item IDs can index it
/// directly.
/// </summary>
public UMItems (){
ItemPic = new Texture2D[InventorySize +1];
}

virtual public void Awake (){
InventSize = InventorySize;
IS = InventorySize;
IP = ItemPic;
if (Item.Length <= InventorySize) System.Array.Resize(ref Item, InventorySize +1);
}


virtual public void  Update (){

// Clearing the flag after the reset means one request resets the inventory once.
if(UMStats.ResetItems == true){
	ResetItems();
	UMStats.ResetItems = false;
	}

}

/// <summary>
/// Writes keys Item_1 to Item_N with N equal to IS; slot 0 of Item and of Key is never saved.
/// </summary>
public static void SaveItems (){


InventSize = IS;
while(InventSize != 0){
	PlayerPrefs.SetInt("Item_"+InventSize, Item[InventSize]);
	InventSize -=1;
}
PlayerPrefs.SetInt("Key_1", Key[1]);
    PlayerPrefs.SetInt("Key_2", Key[2]);
    PlayerPrefs.SetInt("Key_3", Key[3]);
    PlayerPrefs.SetInt("Key_4", Key[4]);
    PlayerPrefs.SetInt("Key_5", Key[5]);
    PlayerPrefs.SetInt("Key_6", Key[6]);
    PlayerPrefs.SetInt("Key_7", Key[7]);
    PlayerPrefs.SetInt("Key_8", Key[8]);
    PlayerPrefs.SetInt("Key_9", Key[9]);
    PlayerPrefs.SetInt("Key_10", Key[10]);
Counter = (VisitedLocations.Length -1);
		while(Counter != -1){

PlayerPrefs.SetInt("VisitedLocations_"+Counter, VisitedLocations[Counter]);
       Counter --;
		}
}


/// <summary>
/// GetInt returns 0 for missing keys, so loading without a prior save empties the inventory.
/// </summary>
public static void LoadItems (){



InventSize = IS;
while(InventSize != 0){
	Item[InventSize] = PlayerPrefs.GetInt("Item_"+InventSize);
	InventSize -=1;
}
   
    
    Counter = (VisitedLocations.Length -1);
		while(Counter != -1){

VisitedLocations[Counter] = PlayerPrefs.GetInt("VisitedLocations_"+Counter);
       Counter --;
		}
    Key[1] = PlayerPrefs.GetInt("Key_1");
    Key[2] = PlayerPrefs.GetInt("Key_2");
    Key[3] = PlayerPrefs.GetInt("Key_3");
    Key[4] = PlayerPrefs.GetInt("Key_4");
    Key[5] = PlayerPrefs.GetInt("Key_5");
    Key[6] = PlayerPrefs.GetInt("Key_6");
    Key[7] = PlayerPrefs.GetInt("Key_7");
    Key[8] = PlayerPrefs.GetInt("Key_8");
    Key[9] = PlayerPrefs.GetInt("Key_9");
    Key[10] = PlayerPrefs.GetInt("Key_10");
}


public static void ResetItems (){


InventSize = IS;
while(InventSize != 0){
	Item[InventSize] = 0;
	InventSize -=1;
}
    Counter = (VisitedLocations.Length -1);
		while(Counter != -1){

VisitedLocations[Counter] = 0;
       Counter --;
		}
    Key[1] = 0;
    Key[2] = 0;
    Key[3] = 0;
    Key[4] = 0;
    Key[5] = 0;
    Key[6] = 0;
    Key[7] = 0;
    Key[8] = 0;
    Key[9] = 0;
    Key[10] = 0;
    WItem.ResetState();
}


	/// <summary>
	/// NOfItems is added as is, so a negative value removes items. Only IDs 20, 37, 38 and 39 set
	/// ItemName; any other ID reuses the last name set, which starts empty.
	/// </summary>
	public static void GiveItem(int NOfItems, int ItemID){
		Item[ItemID] += NOfItems;
		if(Connector.MessLineCon == true){
		if(ItemID==20){
			ItemName = UMLang.Food;
			}
			
			if(ItemID==37){
			ItemName = UMLang.Gas;
			}
			
			if(ItemID==38){
			ItemName = UMLang.Water;
			}
			
			if(ItemID==39){
			ItemName = UMLang.Item_39T;
			}
			UMMessageLine.ShowMsg(ItemName+" + "+NOfItems);
			}

}
	
	
		public static int CheckItem(int ItemID){

return Item[ItemID];

}
	
	
		public static void GiveKey(int KeyID){
		Key[KeyID] = 1;
		Debug.Log("Key №"+KeyID+"given to player");
	}



    /// <summary>
    /// Returns 1 only when the flag is exactly 1; any other stored value reads as 0.
    /// </summary>
    public static int CheckKey(int KeyID)
    {
        if (Key[KeyID] == 1)
        {
            return 1;
        }
        return 0;
    }
}
