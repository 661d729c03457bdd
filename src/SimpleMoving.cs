/*
 * Moves a transform in the way chosen by Move. Awake caches transforms and sets up the starting
 * state for Popup and LookAtPlayer. Update then orbits, rises into place, spins or faces the
 * player. Trigger toggles On, which only affects Rotation by ramping its spin speed up or down.
 */
using UnityEngine;

[System.Serializable]
public class SimpleMoving : MonoBehaviour {
public Motion Move;
public GameObject ObjectToRotateAround;
private Transform OTRAT;
private Vector3 InitT;
public float RotateAroundSpeed = 0;
private float StartRotTime = 0;
public bool On = true;
private int CollDown = 0;
private GameObject Player;
private Transform PlayerT;
private Transform ThisTransform;
////////////////////////STANDART FUNCTIONS
// Use this for initialization
public virtual void Awake () {
// FlyAround needs ObjectToRotateAround assigned, because OTRAT is only set here.
if (ObjectToRotateAround != null) OTRAT = ObjectToRotateAround.transform;
ThisTransform = transform;
if (Move == Motion.Popup) {
// Popup saves the placed position, starts 5 units lower and is eased back up in Update.
InitT = ThisTransform.position;
ThisTransform.position = new Vector3 (ThisTransform.position.x, (ThisTransform.position.y - 5), ThisTransform.position.z);
}
if (Move == Motion.LookAtPlayer) {
Player = GameObject.FindWithTag("Player");
PlayerT = Player.transform;
}
}
	
// Update is called once per frame
public virtual void Update () {
if (Move == Motion.FlyAround) ThisTransform.RotateAround (OTRAT.position, Vector3.up, RotateAroundSpeed * Time.deltaTime);
// Each frame the object covers RotateAroundSpeed times deltaTime of the remaining gap, so it slows
// as it nears InitT.
if (Move == Motion.Popup) ThisTransform.position = Vector3.Lerp (ThisTransform.position, InitT, RotateAroundSpeed * Time.deltaTime);
if (Move == Motion.Rotation) ThisTransform.Rotate (Vector3.forward * StartRotTime * Time.deltaTime);
if (Move == Motion.LookAtPlayer) ThisTransform.LookAt (PlayerT);
if (On == true && Move == Motion.Rotation) {
// StartRotTime, used as degrees per second about forward, ramps up at 10 per second. From 0 to a
// speed of 90 this takes about 9 seconds, and it can overshoot by one step.
if (StartRotTime < RotateAroundSpeed) StartRotTime += 10 * Time.deltaTime;
}
if (!On && Move == Motion.Rotation) {
if (StartRotTime > 0) StartRotTime -= 10 * Time.deltaTime;
}
if (CollDown != 0) CollDown--;
}

/// <summary>
/// After a toggle, CollDown ignores further calls until Update has run 100 times.
/// </summary>
public virtual void Trigger() {
	if (CollDown == 0) {
		if (On == true) {
			On = false;
		} else On = true;
		CollDown = 100;
	}
}
}
