/*
 * Turns touches inside a square base into stepped values from -2 to 2 per axis. They go to
 * Connector.JoyInputX/Y or, with RightJoy set, to JoyInputRX/RY, where FPSControl reads them.
 * Awake lays out the base once. Update moves the drawn knob to the touch and zeroes the output
 * when a touch ends. No touches are read and nothing is drawn while UMStats.Paused, CutSc or
 * CustomPause is true.
 */
using UnityEngine;
using System;

[Serializable]
public class CustomJoystick : MonoBehaviour
{
	public bool RightJoy;
	
	public Texture2D JoystickBase;
	Rect JoystickBaseR;
	Rect StickR;
	
	Vector2 touchPosition;
	Vector2 JoystickStartPoint;
	Vector2 StickVector;
	Vector2 StickStartVector;
	
	[NonSerialized] public static GameObject Player;
	bool TimerOn;
	
	[NonSerialized] public static int PlayerScanTimer=20;
	
	int x;
	int y;
		

	float JoystickSize=0.5f;
	
	public virtual void Awake ()
	{
			if (RightJoy==false) {
				JoystickBaseR = new Rect(Screen.width*0, Screen.height*0.5f, Screen.height*JoystickSize,Screen.height*JoystickSize);	
				JoystickStartPoint=new Vector2(Screen.width*0+(Screen.height*JoystickSize/2), Screen.height*0.5f+(Screen.height*JoystickSize/2));
			} else {
				JoystickBaseR = new Rect(Screen.width*0.7f, Screen.height*0.5f, Screen.height*JoystickSize,Screen.height*JoystickSize);	
				JoystickStartPoint=new Vector2(Screen.width*0.7f+(Screen.height*JoystickSize/2), Screen.height*0.5f+(Screen.height*JoystickSize/2));				
			}
			// The knob is height/8 wide (0.5/4), so shifting it up and left by height/16 centres
			// it on the point.
			StickVector=new Vector2(JoystickStartPoint.x-(Screen.height*JoystickSize/8), JoystickStartPoint.y-(Screen.height*JoystickSize/8));	
			StickStartVector=new Vector2(JoystickStartPoint.x-(Screen.height*JoystickSize/8), JoystickStartPoint.y-(Screen.height*JoystickSize/8));			
	}
	
	public virtual void Update ()
	{
		StickR = new Rect(StickVector.x, StickVector.y, Screen.height*JoystickSize/4,Screen.height*JoystickSize/4);
		// Static, so every joystick instance decrements it; while Player is null a search runs
		// once every 21 calls.
		if (Player==null)if (PlayerScanTimer!=0) PlayerScanTimer--;else
		{
			PlayerScanTimer=20;
			Player = GameObject.FindWithTag("Player");
		}
	
		if (UMStats.Paused==false && UMStats.CutSc==false && UMStats.CustomPause==false ) {
			for (int i = 0; i < Input.touchCount; i++) {
				touchPosition = (Input.GetTouch(i)).position ;
				touchPosition.y=Screen.height-touchPosition.y;
				if (JoystickBaseR.Contains(touchPosition))	{
					
					StickVector=new Vector2((touchPosition.x-(Screen.height*JoystickSize/8)), (touchPosition.y-(Screen.height*JoystickSize/8)));
					
					touchPosition.x=JoystickStartPoint.x-touchPosition.x;
					touchPosition.y=JoystickStartPoint.y-touchPosition.y;
					
					// x is divided by width and y by height, so on a wide screen a horizontal
					// offset needs more pixels than a vertical one to reach the same step.
					touchPosition.x=touchPosition.x/Screen.width;
					touchPosition.y=touchPosition.y/Screen.height;
					
					x=0;
					y=0;
					// Below 0.5/13 (about 0.038) is dead zone, up to 0.125 is step 1, beyond is
					// step 2. Offsets are centre minus touch, so left gives positive x and up
					// gives negative y. Example: height 1000, width 2000, left base centred at
					// (250,750); a touch at (100,750) gives 150/2000 = 0.075, so x = 1.
					if (touchPosition.x>JoystickSize/13)if(touchPosition.x<JoystickSize/4)x=1;
					if (touchPosition.x>=JoystickSize/4)x=2;
					if (touchPosition.x<-JoystickSize/13)if (touchPosition.x>-JoystickSize/4)x=-1;
					if (touchPosition.x<=-JoystickSize/4)x=-2;
					if (touchPosition.y>JoystickSize/13)if(touchPosition.y<JoystickSize/4)y=-1;
					if (touchPosition.y>=JoystickSize/4)y=-2;
					if (touchPosition.y<-JoystickSize/13)if (touchPosition.y>-JoystickSize/4)y=1;
					if (touchPosition.y<=-JoystickSize/4)y=2;
					
					if (RightJoy==false) {
						Connector.JoyInputX=x;
						Connector.JoyInputY=y;
					} else {
						Connector.JoyInputRX=x;
						Connector.JoyInputRY=y;
						
					}
					
				}
					// Any touch that ends re-centres the stick and zeroes its output, also a finger
					// that has left the base.
					if (Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						StickVector=StickStartVector;
						x=0;
						y=0;
						if (RightJoy==false) {
							Connector.JoyInputX=0;
							Connector.JoyInputY=0;
						}
						if (RightJoy==true) {
							Connector.JoyInputRX=0;
							Connector.JoyInputRY=0;
						}
					}
			}
		}
	}
		
    public virtual void OnGUI()
    {
    	if (UMStats.Paused==false && UMStats.CutSc==false && UMStats.CustomPause==false ) {
    		GUI.DrawTexture(JoystickBaseR, JoystickBase);
    		GUI.DrawTexture(StickR, JoystickBase);
    	}
    }
    
    public virtual Rect GetRect()
    {
    	return JoystickBaseR;
    }
}
