/*
 * Each frame, enables whichever of up to five assigned cameras lies nearest the object tagged
 * Player and disables the rest, or disables all of them while the static DisabledAll flag is set.
 * Update looks the player up by tag until it is found, then caches its transform and publishes the
 * object through the static Player and PlayerS fields. Start caches each camera's transform, and
 * Update reads those cached transforms, so Start must run before Update measures any camera.
 */
using UnityEngine;

public class CamControl : MonoBehaviour {
	static public GameObject Player;
	private Transform PlayerT; 
	private Vector3 PlayerPos;
	static public GameObject PlayerS;
	public Camera Cam1;
	public Camera Cam2;
	public Camera Cam3;
	public Camera Cam4;
	public Camera Cam5;
	private Transform Cam1T;
	private Transform Cam2T;
	private Transform Cam3T;
	private Transform Cam4T;
	private Transform Cam5T;
	/// <summary>
	/// Player-to-camera distances; an unassigned camera keeps 10000, so it can lose only to
	/// assigned cameras nearer than that.
	/// </summary>
	private float P2C1 = 10000;
	private float P2C2 = 10000;
	private float P2C3 = 10000;
	private float P2C4 = 10000;
	private float P2C5 = 10000;
	static public bool DisabledAll = false;

	// Use this for initialization
	public virtual void Start () {
		if(Cam1 != null) Cam1T = Cam1.gameObject.transform;
		if(Cam2 != null) Cam2T = Cam2.gameObject.transform;
		if(Cam3 != null) Cam3T = Cam3.gameObject.transform;
		if(Cam4 != null) Cam4T = Cam4.gameObject.transform;
		if(Cam5 != null) Cam5T = Cam5.gameObject.transform;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Player == null)Player = GameObject.FindWithTag("Player");
		if(Player != null && PlayerT == null){ PlayerS = Player; PlayerT = Player.transform;}
		if(DisabledAll == false){
			// Until the player exists the cameras stay as they are.
			if(PlayerT == null) return;
			PlayerPos = PlayerT.position;
			if(Cam1 != null) P2C1 = Vector3.Distance(PlayerPos,Cam1T.position);
			if(Cam2 != null) P2C2 = Vector3.Distance(PlayerPos,Cam2T.position);
			if(Cam3 != null) P2C3 = Vector3.Distance(PlayerPos,Cam3T.position);
			if(Cam4 != null) P2C4 = Vector3.Distance(PlayerPos,Cam4T.position);
			if(Cam5 != null) P2C5 = Vector3.Distance(PlayerPos,Cam5T.position);
			// Each camera must be strictly nearer than all four others: with distances 3, 8 and 5,
			// only the camera at 3 is enabled.
			if(Cam1 != null) {if(P2C1 < P2C2 && P2C1 < P2C3 && P2C1 < P2C4 && P2C1 < P2C5) Cam1.enabled = true;else Cam1.enabled = false;}
			if(Cam2 != null) {if(P2C2 < P2C1 && P2C2 < P2C3 && P2C2 < P2C4 && P2C2 < P2C5) Cam2.enabled = true;else Cam2.enabled = false;}
			if(Cam3 != null) {if(P2C3 < P2C1 && P2C3 < P2C2 && P2C3 < P2C4 && P2C3 < P2C5) Cam3.enabled = true;else Cam3.enabled = false;}
			if(Cam4 != null) {if(P2C4 < P2C1 && P2C4 < P2C2 && P2C4 < P2C3 && P2C4 < P2C5) Cam4.enabled = true;else Cam4.enabled = false;}
			if(Cam5 != null) {if(P2C5 < P2C1 && P2C5 < P2C2 && P2C5 < P2C3 && P2C5 < P2C4) Cam5.enabled = true;else Cam5.enabled = false;}
		}else{
			if(Cam1 != null) Cam1.enabled = false;
			if(Cam2 != null) Cam2.enabled = false;
			if(Cam3 != null) Cam3.enabled = false;
			if(Cam4 != null) Cam4.enabled = false;
			if(Cam5 != null) Cam5.enabled = false;
		}
	}
	public virtual void Main () {}
}
