/*
 * Acts as a pickup. On Click it adds up to two item stacks to the UMItems.Item counts, shows a "+
 * quantity name" message, and deactivates the object. ItemName is indexed by GameStat.Lang, so it
 * holds one name per language, not per item.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;


#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618

[Serializable]
public class TakeItem : MonoBehaviour
{
	public string[] ItemName;
	public int[] ItemsID;
	public int[] ItemsQuantity;
	private GameObject ThisObject;

	
	public TakeItem()
	{
		ItemName = new string[2];
		ItemsID = new int[2];
		ItemsQuantity = new int[2];
	}
	
	
	public virtual void Start()
	{
		ThisObject = this.gameObject;
	}
	
	
	public virtual void Click()
	{
		if (ItemName[0] != null)
		{
			// The Boo runtime operators join the parts into a string, for example "+ 3 " followed
			// by the current language's name, and only the first stack is reported.
			UMMessageLine.ShowMsg(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("+ ", ItemsQuantity[0]), " "), ItemName[GameStat.Lang]));
		}
		
		// The first stack is always added, while the second is added only when its quantity is
		// positive.
		UMItems.Item[ItemsID[0]] = UMItems.Item[ItemsID[0]] + ItemsQuantity[0];
		
		if (ItemsQuantity[1] > 0)
		{
			UMItems.Item[ItemsID[1]] = UMItems.Item[ItemsID[1]] + ItemsQuantity[1];
		}
		
		// Deactivating the object stops it from being clicked a second time.
		ThisObject.SetActive(false);
	}
	
	
	public virtual void Main()
	{
	}
}
