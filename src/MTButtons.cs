/*
 * Provides up to five square touch buttons that other code polls through the static Button method.
 * Start turns each ButtonPlaces entry, given as screen fractions, into a rectangle. Update counts
 * down per-button cooldowns and sets ButtonPressed for touches inside enabled rectangles. OnGUI
 * draws a button only when its ShowButtons entry is 1. Touches and drawing stop while
 * UMStats.Paused, CutSc or CustomPause is true.
 */
using UnityEngine;
using System;

[Serializable]
public class MTButtons : MonoBehaviour
{

	/// <summary>
	/// An entry of (0,0) disables that slot: it is neither hit-tested nor drawn.
	/// </summary>
	public Vector2[] ButtonPlaces = new Vector2[5];
	
	int[] ButtonCoolDown = new int[5];
		
	/// <summary>
	/// Static, so all instances share these flags and Button can read them without a reference.
	/// </summary>
	[NonSerialized] public static bool[] ButtonPressed= new bool[5];
	[NonSerialized] public static int[] ShowButtons= new int[5];
	public Texture2D BasicButtonPic;
		
	Rect[] ButtonsRect = new Rect[5];
		
	public Texture2D[] ButtonsPic = new Texture2D[5];
	
	Vector2 touchPosition;
	

	
	public virtual void Start () {
        // Both sides use 0.1 of the width, so buttons are square, while the corner uses width for
        // x and height for y.
        ButtonsRect[0] = new Rect(Screen.width * ButtonPlaces[0].x, Screen.height * ButtonPlaces[0].y, Screen.width * 0.1f, Screen.width * 0.1f);
        ButtonsRect[1] = new Rect(Screen.width * ButtonPlaces[1].x, Screen.height * ButtonPlaces[1].y, Screen.width * 0.1f, Screen.width * 0.1f);
        ButtonsRect[2] = new Rect(Screen.width * ButtonPlaces[2].x, Screen.height * ButtonPlaces[2].y, Screen.width * 0.1f, Screen.width * 0.1f);
        ButtonsRect[3] = new Rect(Screen.width * ButtonPlaces[3].x, Screen.height * ButtonPlaces[3].y, Screen.width * 0.1f, Screen.width * 0.1f);
        ButtonsRect[4] = new Rect(Screen.width * ButtonPlaces[4].x, Screen.height * ButtonPlaces[4].y, Screen.width * 0.1f, Screen.width * 0.1f);
	}
	
	public virtual void Update () {
	    
		// A flag clears only once its cooldown reaches zero. With cooldown 3 set on frame N and no
		// further touch, the flag stays true through N+3 and clears on N+4; slots 1 and 2 set 0
		// and clear on the next call.
		if (ButtonCoolDown[0]>0) ButtonCoolDown[0]=ButtonCoolDown[0]-1; else ButtonPressed[0]=false;
		if (ButtonCoolDown[1]>0) ButtonCoolDown[1]=ButtonCoolDown[1]-1; else ButtonPressed[1]=false;
		if (ButtonCoolDown[2]>0) ButtonCoolDown[2]=ButtonCoolDown[2]-1; else ButtonPressed[2]=false;
		if (ButtonCoolDown[3]>0) ButtonCoolDown[3]=ButtonCoolDown[3]-1; else ButtonPressed[3]=false;
		if (ButtonCoolDown[4]>0) ButtonCoolDown[4]=ButtonCoolDown[4]-1; else ButtonPressed[4]=false;
	
		if (UMStats.Paused==false && UMStats.CutSc==false && UMStats.CustomPause==false ) {
			for (int i = 0; i < Input.touchCount; i++) {
				touchPosition = (Input.GetTouch(i)).position ;
				// Touch positions count y from the bottom and GUI rectangles from the top, so y is
				// flipped before Contains.
				touchPosition.y=Screen.height-touchPosition.y;
				if (ButtonPlaces[0].x!=0 || ButtonPlaces[0].y!=0)if (ButtonsRect[0].Contains(touchPosition))	{ButtonPressed[0]=true;ButtonCoolDown[0]=3;}
				if (ButtonPlaces[1].x!=0 || ButtonPlaces[1].y!=0)if (ButtonsRect[1].Contains(touchPosition))  {ButtonPressed[1]=true;ButtonCoolDown[1]=0;}
				if (ButtonPlaces[2].x!=0 || ButtonPlaces[2].y!=0)if (ButtonsRect[2].Contains(touchPosition))  {ButtonPressed[2]=true;ButtonCoolDown[2]=0;}
				if (ButtonPlaces[3].x!=0 || ButtonPlaces[3].y!=0)if (ButtonsRect[3].Contains(touchPosition))  {ButtonPressed[3]=true;ButtonCoolDown[3]=3;}
				if (ButtonPlaces[4].x!=0 || ButtonPlaces[4].y!=0)if (ButtonsRect[4].Contains(touchPosition))  {ButtonPressed[4]=true;ButtonCoolDown[4]=3;}				
			}
		}
	}
		
    public virtual void OnGUI()
    {
    	if (UMStats.Paused==false && UMStats.CutSc==false && UMStats.CustomPause==false ) {
    		if (ShowButtons[0]==1)if (ButtonPlaces[0].x!=0 || ButtonPlaces[0].y!=0){GUI.DrawTexture(ButtonsRect[0], BasicButtonPic);GUI.DrawTexture(ButtonsRect[0], ButtonsPic[0]);}
    		if (ShowButtons[1]==1)if (ButtonPlaces[1].x!=0 || ButtonPlaces[1].y!=0){GUI.DrawTexture(ButtonsRect[1], BasicButtonPic);GUI.DrawTexture(ButtonsRect[1], ButtonsPic[1]);}
    		if (ShowButtons[2]==1)if (ButtonPlaces[2].x!=0 || ButtonPlaces[2].y!=0){GUI.DrawTexture(ButtonsRect[2], BasicButtonPic);GUI.DrawTexture(ButtonsRect[2], ButtonsPic[2]);}
    		if (ShowButtons[3]==1)if (ButtonPlaces[3].x!=0 || ButtonPlaces[3].y!=0){GUI.DrawTexture(ButtonsRect[3], BasicButtonPic);GUI.DrawTexture(ButtonsRect[3], ButtonsPic[3]);}
    		if (ShowButtons[4]==1)if (ButtonPlaces[4].x!=0 || ButtonPlaces[4].y!=0){GUI.DrawTexture(ButtonsRect[4], BasicButtonPic);GUI.DrawTexture(ButtonsRect[4], ButtonsPic[4]);}	
    	}
    }
    
    /// <summary>
    /// Mode must be 0 to 4; returns the flag as Update last set or cleared it.
    /// </summary>
    public static bool Button(int Mode)
    {
    	if (ButtonPressed[Mode]==true)return true; else return false;
    }
}
