/*
 * Shows a panel while the static ConversationState is nonzero: a frame across the bottom 30% of
 * the screen, an optional portrait, the text TextM and up to three buttons. Other code fills these
 * statics. A button writes ResB1, ResB2 or 0 back into ConversationState. Update holds
 * UMStats.CustomPause for every state except 0 and ActionConvState.
 */
using UnityEngine;
using System;

[Serializable]
public class ConversationController : MonoBehaviour
{
	
	[NonSerialized] public static int ConversationState = 0;
	[NonSerialized] public static int UseAutoOptions = 0;
	[NonSerialized] public static int ActionConvState = 0;
	
	Texture2D Ramk;
	[NonSerialized] public static Texture2D Portrait;
	
	Rect FontRect;
	Rect PortraitR;
	Rect TextR;
	
	[NonSerialized] public static int ResB1;
	[NonSerialized] public static int ResB2;
	
	GUIStyle LocalSmallText;
	
	Rect[] ButtonRect = new Rect[3];
	
	[NonSerialized] public static string Button1Name = String.Empty;
	[NonSerialized] public static string Button2Name = String.Empty;
	[NonSerialized] public static string  TextM = String.Empty;
	
	[NonSerialized] public static bool UncheckPause;
		
	public virtual void Start ()
	{
		Ramk = UMStats.RTe;
		
		ActionConvState=0;
		
		LocalSmallText = UMStats.SWLO;
		LocalSmallText.alignment = TextAnchor.MiddleLeft;
		
		FontRect = new Rect(Screen.width*0, Screen.height*0.7f, Screen.width*1, Screen.height*0.3f);	
		PortraitR = new Rect(Screen.width-Screen.height*0.3f, Screen.height*0.4f, Screen.height*0.3f, Screen.height*0.6f);	
		TextR = new Rect(Screen.width*0.05f, Screen.height*0.7f, Screen.width*0.7f,Screen.height*0.1f);		
		ButtonRect[0] = new Rect(Screen.width*0.05f, Screen.height*0.79f, Screen.width*0.45f,Screen.height*0.1f);
		ButtonRect[1] = new Rect(Screen.width*0.05f, Screen.height*0.86f, Screen.width*0.45f,Screen.height*0.1f);
		ButtonRect[2] = new Rect(Screen.width*0.5f, Screen.height*0.79f, Screen.width*0.45f,Screen.height*0.1f);
	}

	public virtual void Update ()
	{
		if(ConversationState!=0 && ConversationState!=ActionConvState)
		{
			UMStats.CustomPause=true;
			// UncheckPause records that this class raised CustomPause, so the else branch clears
			// only that pause, and just once, when the state returns to 0 or to ActionConvState.
			UncheckPause=true;
		}
		else 	
		if (UncheckPause==true)
		{
			UMStats.CustomPause=false;
			UncheckPause=false;
		}
	}
	
    public virtual void OnGUI()
    {
    if (ConversationState!=0)
    {
    GUI.DrawTexture(FontRect, Ramk);
    if (Portrait!=null)GUI.DrawTexture(PortraitR, Portrait);
	GUI.Label(TextR, TextM, LocalSmallText);
	
	// Only null hides a button; both names start as String.Empty, so both buttons are drawn until
	// other code sets them to null.
	if (Button1Name!=null)if (GUI.Button(ButtonRect[0], Button1Name, LocalSmallText)) ConversationState=ResB1;
	if (Button2Name!=null)if (GUI.Button(ButtonRect[1], Button2Name, LocalSmallText)) ConversationState=ResB2;
	// The third button, labelled with UMLang.LeaveT, exists only when UseAutoOptions is 1 and sets
	// the state to 0, which hides the panel and lets Update release the pause.
	if (UseAutoOptions==1)if (GUI.Button(ButtonRect[2], "3. "+UMLang.LeaveT, LocalSmallText)) ConversationState=0;
    }
    }
}
