/*
 * Shows a touch joystick and turns touches inside its square base into steps from -2 to 2 on each
 * axis. It writes them to Connector's left pair, or to the right pair when RightJoy is set. Awake
 * lays out the base, centre and knob from the screen size. Update and OnGUI work only while
 * GameStat.MenState is 10 or 11 and play is not stopped, in a cutscene or custom-paused. Update
 * moves the knob and publishes steps, and OnGUI draws the base and knob. Player is static, so
 * every instance's Update counts down the same PlayerScanTimer and searches by tag on reaching 0.
 */
using System;
using UnityEngine;

[Serializable]
public class CTCustomJoystick : MonoBehaviour
{
	public bool RightJoy;
	
	public Texture2D JoystickBase;
	Rect JoystickBaseR;
	Rect StickR;
	
	Vector2 touchPosition;
	Vector2 JoystickStartPoint;
	Vector2 StickVector;
	Vector2 StickStartVector;

	public Texture2D StickTexture;

	[NonSerialized]
	public static GameObject Player;

	[NonSerialized]
	public static int PlayerScanTimer=20;

	bool TimerOn;
	
	int x;
	int y;
	
	float JoystickSize;

	public CTCustomJoystick()
	{
		JoystickSize=0.5f;
	}

	void Awake()
	{
		if(!RightJoy)
		{
			// The base side is half the screen height, and its top sits at mid-height in GUI
			// coordinates, where y grows downward; on 1920x1080 the left base is (0,540,540,540)
			// with centre (270,810).
			JoystickBaseR=new Rect(Screen.width*0,Screen.height*0.5f,Screen.height*JoystickSize,Screen.height*JoystickSize);
			JoystickStartPoint=new Vector2(Screen.width*0+Screen.height*JoystickSize/2,Screen.height*0.5f+Screen.height*JoystickSize/2);
		}
		else
		{
			JoystickBaseR=new Rect(Screen.width*0.7f,Screen.height*0.5f,Screen.height*JoystickSize,Screen.height*JoystickSize);
			JoystickStartPoint=new Vector2(Screen.width*0.7f+Screen.height*JoystickSize/2,Screen.height*0.5f+Screen.height*JoystickSize/2);
		}
		
		// The knob is a quarter of the base (135px here), so its top-left corner is the centre
		// minus an eighth: (202.5,742.5).
		StickVector=new Vector2(JoystickStartPoint.x-Screen.height*JoystickSize/8,JoystickStartPoint.y-Screen.height*JoystickSize/8);
		StickStartVector=new Vector2(JoystickStartPoint.x-Screen.height*JoystickSize/8,JoystickStartPoint.y-Screen.height*JoystickSize/8);
		
	}

	void Update()
	{

		if(GameStat.MenState==10 || GameStat.MenState==11)
		{
	
		StickR=new Rect(StickVector.x,StickVector.y,Screen.height*JoystickSize/4,Screen.height*JoystickSize/4);
		
		//searching for player if it's null
		if(Player==null){
				if(PlayerScanTimer!=0) {PlayerScanTimer--;} else
				{
				PlayerScanTimer=20;
				Player = GameObject.FindWithTag ("Player");}}
		
		if (Time.timeScale != 0 && !UMStats.CutSc && !UMStats.CustomPause)
		{

			
		for(int i=0; i<Input.touchCount;i++)
		{
			
			touchPosition=Input.GetTouch (i).position;
			// Touch y counts from the bottom, so it is flipped to GUI coordinates before testing
			// against the base rect.
			touchPosition.y=Screen.height-touchPosition.y;
			
			
			if(JoystickBaseR.Contains(touchPosition))
			{
		
					StickVector=new Vector2(touchPosition.x-Screen.height*JoystickSize/8,touchPosition.y-Screen.height*JoystickSize/8);
					
					// The offset is centre minus touch, so a touch left of or above the centre
					// gives positive values, normalised by screen width and height.
					touchPosition.x=JoystickStartPoint.x-touchPosition.x;
					touchPosition.y=JoystickStartPoint.y-touchPosition.y;
					
					touchPosition.x=touchPosition.x/Screen.width;
					touchPosition.y=touchPosition.y/Screen.height;
					
					x=0;
					y=0;
				
					// The dead zone is JoystickSize/13 (about 0.038), and full deflection starts
					// at 0.125; 200px left of centre on a 1920 width gives 0.104, so x=1, and
					// 300px gives 0.156, so x=2.
					if(touchPosition.x>JoystickSize/13 && touchPosition.x<JoystickSize/4) x=1;
					if(touchPosition.x>=JoystickSize/4) x=2;
					
					if(touchPosition.x<-JoystickSize/13 && touchPosition.x>-JoystickSize/4) x=-1;
				    if(touchPosition.x<=-JoystickSize/4) x=-2;

					// Y is negated so that a touch above the centre gives -1 or -2.
					if(touchPosition.y>JoystickSize/13 && touchPosition.y<JoystickSize/4) y=-1;
					if(touchPosition.y>=JoystickSize/4) y=-2;

					if(touchPosition.y<-JoystickSize/13 && touchPosition.y>-JoystickSize/4) y=1;
					if(touchPosition.y<=-JoystickSize/4) y=2;

					if(!RightJoy)
					{
					
					Connector.JoyInputX=x;
					Connector.JoyInputY=y;
					} else
					{
					
					Connector.JoyInputRX=x;
					Connector.JoyInputRY=y;
					}
			}
			
			// Any touch that ends or is cancelled, inside the base or not, recentres the knob and
			// zeroes this joystick's Connector pair.
			if(Input.GetTouch(i).phase==TouchPhase.Ended || Input.GetTouch(i).phase==TouchPhase.Canceled)
			{
				StickVector=StickStartVector;
				
				x=0;
				y=0;
				
				if(!RightJoy)
				{
					//moves 2 player plane
					Connector.JoyInputX=0;
					Connector.JoyInputY=0;
				}
				//right joy
				if(RightJoy==true)
				{
				//moves joystick with cannons
				Connector.JoyInputRX=0;
				Connector.JoyInputRY=0;
				}
			}
			
		}
		}
		}
	}
	
	void OnGUI()
	{
		if(GameStat.MenState==10 || GameStat.MenState==11)
		if (Time.timeScale != 0 && !UMStats.CutSc && !UMStats.CustomPause)
			{
			GUI.DrawTexture(JoystickBaseR,JoystickBase);

				// Without a StickTexture the base texture is reused, scaled down, for the knob.
				if(StickTexture==null)
				GUI.DrawTexture(StickR,JoystickBase);

				else
				GUI.DrawTexture(StickR,StickTexture);
			}
	}
	
	public Rect GetRect()
	{
		return JoystickBaseR;
	}
}
