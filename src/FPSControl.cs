/*
 * Moves and turns the object tagged Player from the joystick values in Connector and from the WASD
 * keys. Update first caches the player, its CharacterController and the MainCamera. It then
 * applies the previous call's input: MoveInA drives forward, MoveInB strafes left, yaw turns the
 * player and pitch the camera. Input is read at the end of Update, so it takes effect on the next
 * call.
 */
using UnityEngine;
using System;

[Serializable]
public class FPSControl : MonoBehaviour
{
	GameObject Player;
	Transform PlayerT;
	CharacterController PlayerCtrl;
	GameObject PlayerCam;
	Transform PlayerCamT;
	
	int XMove;
	int YMove;
	int XLook;
	int YLook;
	
	int StopMovingTime=5;
	int StopStrafeTime=5;
	Vector3 PlayerFwd;
	Vector3 PlayerLeft;
	
	float PlayerInitSpeed=3f;
	float PlayerSpeed;
	
	float PlayerSpeedI;
	float StrafeSpeedI;
	
	int SensModifer;
	
	public virtual void Start ()
	{
		
		// Sens 0, 1 and 2 give 2.25, 3 and 3.75; any other value leaves PlayerSpeed at 0.
		if (UMStats.Sens==0)PlayerSpeed=PlayerInitSpeed*0.75f;
		if (UMStats.Sens==1)PlayerSpeed=PlayerInitSpeed*1;
		if (UMStats.Sens==2)PlayerSpeed=PlayerInitSpeed*1.25f;
	}
	
	public virtual void Update ()
	{		
		if (Player==null){
		Player = GameObject.FindWithTag("Player");
			if (Player!=null)
			{
				PlayerT=Player.transform;
				PlayerCtrl=Player.GetComponent(typeof(CharacterController)) as CharacterController;
				PlayerCam = GameObject.FindWithTag("MainCamera");
				PlayerCamT=PlayerCam.transform;
			}
		}		
		else 
		{
			// MoveInA and MoveInB reset these counters to 5, so a speed is applied on five more
			// calls after the last input and zeroed on the sixth.
			if (StopMovingTime!=0)StopMovingTime--; else PlayerSpeedI=0;
			if (StopStrafeTime!=0)StopStrafeTime--; else StrafeSpeedI=0;
			
			PlayerFwd=PlayerT.TransformDirection(Vector3.forward);
			PlayerLeft=PlayerT.TransformDirection(Vector3.left);
			
			// Joystick up yields negative Y, so -1 and -2 move forward; backward runs at half the
			// matching forward speed.
			if (YMove==-1) MoveInA(PlayerSpeed);
			if (YMove==-2) MoveInA(PlayerSpeed*2);
			if (YMove==1) MoveInA(-PlayerSpeed/2);
			if (YMove==2) MoveInA(-PlayerSpeed);
			
			if (XMove==1) MoveInB(PlayerSpeed*0.75f);
			if (XMove==2) MoveInB(PlayerSpeed);
			if (XMove==-1) MoveInB(-PlayerSpeed*0.75f);
			if (XMove==-2) MoveInB(-PlayerSpeed);
			
			// Rotate takes degrees per call with no frame-time scaling: at Sens 1, step 1 turns 1
			// degree and step 2 turns 1.5 degrees per frame.
			if (XLook==-1)PlayerT.Rotate(Vector3.up*PlayerSpeed/3);
			if (XLook==-2)PlayerT.Rotate(Vector3.up*PlayerSpeed/2);
			if (XLook==1)PlayerT.Rotate(Vector3.up*-PlayerSpeed/3);
			if (XLook==2)PlayerT.Rotate(Vector3.up*-PlayerSpeed/2);
			// Compares the quaternion x component, not an angle, to clamp pitch at roughly ±0.6; the
			// local rotation, so the player's heading does not enter it.
			if (PlayerCamT.localRotation.x<0.6f){
				if (YLook==1) PlayerCamT.Rotate(PlayerSpeed/3,0,0); 
				if (YLook==2) PlayerCamT.Rotate(PlayerSpeed/2 ,0,0);
			}
			if (PlayerCamT.localRotation.x>-0.6f){
				if (YLook==-1) PlayerCamT.Rotate(-PlayerSpeed/3 ,0,0); 
				if (YLook==-2) PlayerCamT.Rotate(-PlayerSpeed/2 ,0,0);
			}
			
			PlayerCtrl.SimpleMove(PlayerFwd*PlayerSpeedI);
			PlayerCtrl.SimpleMove(PlayerLeft*StrafeSpeedI);
		}
		
		XMove=Connector.JoyInputX;
		YMove=Connector.JoyInputY;
		XLook=Connector.JoyInputRX;
		YLook=Connector.JoyInputRY;
		
		if (Input.GetKey("w") && Input.GetKey(KeyCode.LeftShift))  MoveInA(PlayerSpeed*2);
		else if (Input.GetKey("w")) MoveInA(PlayerSpeed);
		if (Input.GetKey("s") && Input.GetKey(KeyCode.LeftShift))  MoveInA(-PlayerSpeed);
		else if (Input.GetKey("s")) MoveInA(-PlayerSpeed/2);
		if (Input.GetKey("a") && Input.GetKey(KeyCode.LeftShift))  MoveInB(PlayerSpeed);
		else if (Input.GetKey("a")) MoveInB(PlayerSpeed*0.75f);
		if (Input.GetKey("d") && Input.GetKey(KeyCode.LeftShift))  MoveInB(-PlayerSpeed);
		else if (Input.GetKey("d")) MoveInB(-PlayerSpeed*0.75f);
	}
	
	
	public virtual void MoveInA(float Speed)
	{
		PlayerSpeedI=Speed;
		StopMovingTime=5;
	}
	public virtual void MoveInB(float Speed)
	{
		StrafeSpeedI=Speed;
		StopStrafeTime=5;
	}
}
