/*
 * Draws a square button while UMStats.Paused, CutSc and CustomPause are all false and
 * WItem.ItemInRightHand is nonzero, layering UMItems.IP for that item id over ButtonBase. A tap
 * caches the object tagged Player on first use and, if it exists and Connector.PlayerCanAttack is
 * true, sets Connector.PlayerAttack to 10.
 */
using UnityEngine;
using System;

[Serializable]
public class AttackButton : MonoBehaviour
{	
	[NonSerialized] public static Texture2D ButtonBase;
	
    public float ButtonInsertX;
    public float ButtonInsertY;
    
	Rect ButonPosition;
		
	[NonSerialized] public static int GetItemID;
	public GUIStyle NullGUI;
	
	[NonSerialized] public static GameObject Player;
	
	public virtual void Start ()
	{
		// Both sides use 0.2 of the height, so the button stays square: 216 pixels on a
		// 1080-pixel-high screen.
		ButonPosition = new Rect((Screen.width*ButtonInsertX), (Screen.height*ButtonInsertY), Screen.height*0.2f, Screen.height*0.2f);		
		ButtonBase = UMStats.BPc;
	}
	
	public virtual void Update ()
	{
	}
		
    public virtual void OnGUI()
    {
    	if (UMStats.Paused==false && UMStats.CutSc==false && UMStats.CustomPause==false )if (WItem.ItemInRightHand!=0)
     	{
     		GetItemID=WItem.ItemInRightHand;
  		GUI.DrawTexture(ButonPosition, ButtonBase);
		if (UMItems.IP[GetItemID]!=null) GUI.DrawTexture(ButonPosition, UMItems.IP[GetItemID]);
		
		if (GUI.Button(ButonPosition, string.Empty, NullGUI)) {
			if (Player==null)Player = GameObject.FindWithTag("Player");
			if (Player!=null) {
				if (Connector.PlayerCanAttack==true) Connector.PlayerAttack=10f;
			}
		
		}
    	}
    }
}
