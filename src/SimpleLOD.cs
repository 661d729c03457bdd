using UnityEngine;

[System.Serializable]
public class SimpleLOD : MonoBehaviour {
public GameObject ThisObject;
private Transform ThisObjectT;
public GameObject LODObject;
/// <summary>
/// Player and PlayerT are static, so every instance's Start overwrites them with the same lookup.
/// </summary>
[System.NonSerialized]
public static GameObject Player;
[System.NonSerialized]
public static Transform PlayerT;
private float Dist;
public int LODDistance = 30;
private int LodCheck = 0;

/////////////////////////////////////////STANDART FUNCTION///////////////////////////////////////////////////////////

// Use this for initialization
public virtual void Start () {
	ThisObjectT = ThisObject.transform;
	Player = GameObject.FindWithTag("Player");
	PlayerT = Player.transform;
}

// Update is called once per frame
public virtual void Update () {
// The counter is reset to 5 and counts down to 0 before the next check. A check on frame 1 leads
// to the next check on frame 7.
if (LodCheck < 1) {
LodCheck = 5;
Dist = Vector3.Distance(PlayerT.position, ThisObjectT.position);
// The test is strict, so at exactly LODDistance (30 by default) the full object stays shown.
if (Dist > LODDistance) {
ThisObject.SetActive(false);
LODObject.SetActive(true);
} else {
ThisObject.SetActive(true);
LODObject.SetActive(false);	
}
} else LodCheck--;
}
}
