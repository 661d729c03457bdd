/*
 * Turns a cannon: barrel pitch through Barrel's local z angle and base yaw through Base's local y
 * angle. Keys and Connector.JoyInputRX/RY call GetMovement, which arms a two-frame timer for one
 * direction and sets its step size. Update applies steps while a timer is nonzero, counts it down,
 * and only then reads input, so motion lasts two frames past the last input frame. Q and E can
 * also raise or lower the base.
 */
using System;
using UnityEngine;

[Serializable]
public class CannonRotate : MonoBehaviour
{
	public GameObject Base;
	public GameObject Barrel;
	private Transform CannonTrans;
	private Transform PlatTrans;
	private float RotationSpeedG;
	private float RotationSpeedV;
	private float RSG;
	private float RSV;
	private int timerU;
	private int timerD;
	private int timerL;
	private int timerR;
	
	public bool CanMoveUpDown;
	public Vector2 UpDownMoveStops;

	public CannonRotate()
	{
		RotationSpeedG=0.2f;
		RotationSpeedV=0.2f;
	}

	void Start()
	{
		
		//v2.2
		PlatTrans=Base.transform;
		CannonTrans=Barrel.transform;
	}

	void Update()
	{
	    
		// The two up checks and two down checks together hold pitch between about 330° and 40°
		// through 0 (that is, -30° to +40°), moving RSV degrees per frame.
		if(timerU!=0)
		{
			if(CannonTrans.localEulerAngles.z<40)
			{
				Vector3 angles=CannonTrans.localEulerAngles;
				angles.z=angles.z+RSV;
				CannonTrans.localEulerAngles=angles;
			}
		}
		
		if(timerU!=0)
		{
			if(CannonTrans.localEulerAngles.z>100)
			{
				Vector3 angles=CannonTrans.localEulerAngles;
				angles.z=angles.z+RSV;
				CannonTrans.localEulerAngles=angles;
			}
		}
		
		
		//down
		if(timerD!=0)
		{
		    if(CannonTrans.localEulerAngles.z>330)
			{
				Vector3 angles=CannonTrans.localEulerAngles;
				angles.z=angles.z-RSV;
				CannonTrans.localEulerAngles=angles;
			}
		}
		if(timerD!=0)
		{ 
			if(CannonTrans.localEulerAngles.z<100)
			{ 
				Vector3 angles=CannonTrans.localEulerAngles;
				angles.z=angles.z-RSV;
				CannonTrans.localEulerAngles=angles;
			}
		}


		//gorizont

		if(timerL!=0)
		{
		Vector3 angles=PlatTrans.localEulerAngles;
		angles.y=angles.y-RSG;
		PlatTrans.localEulerAngles=angles;
		}
		
		if(timerR!=0)
		{
		Vector3 angles=PlatTrans.localEulerAngles;
		angles.y=angles.y+RSG;
		PlatTrans.localEulerAngles=angles;
		}
		 
		// Input at frame N sets a timer to 2; frames N+1 and N+2 each rotate and count down to 0.
		if(timerU!=0) timerU--;
		if(timerD!=0) timerD--;
		if(timerL!=0) timerL--;
		if(timerR!=0) timerR--;

		
		//обробіток клавок
		if(Input.GetKey("w")) GetMovement(1);
		if(Input.GetKey("s")) GetMovement (2);
		if(Input.GetKey("a")) GetMovement (3);
		if(Input.GetKey("d")) GetMovement (4);
		if(Input.GetKey("q")) GetMovement (5);
		if(Input.GetKey("e")) GetMovement (6);
		
		
		//обробіток joypad и кнопак
		//vert
		if(Connector.JoyInputRY==-1) GetMovement(1);
		if(Connector.JoyInputRY==-2) GetMovement(11);
		if(Connector.JoyInputRY== 1) GetMovement(2);
		if(Connector.JoyInputRY== 2) GetMovement(22);
		
		//horiz
		if(Connector.JoyInputRX==-1) GetMovement (4);
		if(Connector.JoyInputRX==-2) GetMovement (44);
		if(Connector.JoyInputRX== 1) GetMovement (3);
		if(Connector.JoyInputRX== 2) GetMovement (33);

	}


	/// <summary>
	/// x is the yaw speed and y is the pitch speed in degrees per frame, used from the next
	/// GetMovement call.
	/// </summary>
	public void SetRotationSpeed(float x, float y)
	{
		RotationSpeedG=x;
		RotationSpeedV=y;
	}
	/// <summary>
	/// Up and down share RSV, and left and right share RSG, so the last call in a frame sets the
	/// step. Types 5 and 6 move the base 0.02 units per call only when CanMoveUpDown is set: up
	/// while y is below UpDownMoveStops.x, down while it is above UpDownMoveStops.y.
	/// </summary>
	public void GetMovement(int type)
	{	
		if(type==1) 
		{timerU=2;
		RSV=RotationSpeedV;}
		
		if(type==11)
		{timerU=2;
		RSV=RotationSpeedV*1.5f;
		}
		
		if(type==2) 
		{timerD=2;
		RSV=RotationSpeedV;}
		
		if(type==22) 
		{timerD=2;
		RSV=RotationSpeedV*1.5f;
		}
		
		if(type==3) 
		{timerL=2;
		RSG=RotationSpeedG;}
		
		if(type==33) 
		{timerL=2;
		RSG=RotationSpeedG*1.5f;
		}
		
		if(type==4) 
		{timerR=2;
		RSG=RotationSpeedG;}
		
		if(type==44) 
		{timerR=2;
		RSG=RotationSpeedG*1.5f;
		}
		
		//vertical platform moving up and down
		if(CanMoveUpDown==true)
		{
			//move up
			if(type==5) if(PlatTrans.position.y<UpDownMoveStops.x) {Vector3 pos=PlatTrans.position; pos.y=pos.y+0.02f; PlatTrans.position=pos; }
			//move down
			if(type==6) if(PlatTrans.position.y>UpDownMoveStops.y) {Vector3 pos=PlatTrans.position; pos.y=pos.y-0.02f; PlatTrans.position=pos; }
		}
	}
}
