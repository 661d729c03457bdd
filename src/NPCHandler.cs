/*
 * Tracks one NPC per slot index across scenes in static arrays. Start spawns each slot's prefab at
 * its start point, SaveCharecters writes each live NPC's position, scene name and Monster stat to
 * PlayerPrefs, and LoadCharacters restores them in the matching scene. NPC_Stats also drives
 * followers: CreateFollovers spawns every slot whose stat is 1 beside the player and tells it to
 * follow, and CheckFollovers refreshes the stats from live NPCs. Awake must run before the static
 * methods, because they read the prefab list it publishes.
 */
using UnityEngine;

public class NPCHandler : MonoBehaviour {

public GameObject[] NPCPrefabs = new GameObject[20];
public static GameObject[] NPCPrefabsS;
public GameObject[] NPCStartPonts = new GameObject[20];
public static GameObject[] CreatedNPC = new GameObject[20];
public static int[] NPC_Stats = new int[20];
public static int ArrSize;
public static int ArrInUse;
public static bool Init = false;
public static float[] NPC_X;
public static float[] NPC_Y;
public static float[] NPC_Z;
public static Transform NearPlayer;

void Awake() {
NPCPrefabsS = NPCPrefabs;
}

void Start () {
// The position arrays are built once per run, sized by the first handler's prefab list, and kept
// for later scenes.
if (!Init) {
NPC_X = new float[NPCPrefabsS.Length];
NPC_Y = new float[NPCPrefabsS.Length];
NPC_Z = new float[NPCPrefabsS.Length];
Init = true;
}
ArrSize = NPCPrefabsS.Length-1;
// Slots are walked from last to first, stopping when the index reaches -1. An empty prefab list
// makes the loop run zero times.
for (ArrInUse = ArrSize; ArrInUse != -1 ; ArrInUse -=1)
if (NPCPrefabsS[ArrInUse] != null) {
  if (NPCStartPonts[ArrInUse] != null) {
    // A slot that still holds a live object is not spawned again. Unity treats a destroyed object
    // as null, so slots emptied by a scene change spawn again.
    if (CreatedNPC[ArrInUse] == null) CreatedNPC[ArrInUse] = Instantiate(NPCPrefabsS[ArrInUse], NPCStartPonts[ArrInUse].transform.position, Quaternion.Euler(0,90,0));
  }
}
}

public static void SaveCharecters () {
ArrSize = NPCPrefabsS.Length-1;
for (ArrInUse = ArrSize; ArrInUse != -1 ; ArrInUse -=1)
if (CreatedNPC[ArrInUse] != null) {
NPC_X[ArrInUse] = CreatedNPC[ArrInUse].transform.position.x;
NPC_Y[ArrInUse] = CreatedNPC[ArrInUse].transform.position.y;
NPC_Z[ArrInUse] = CreatedNPC[ArrInUse].transform.position.z;
// For example, slot 3 writes NPC3X, NPC3Y, NPC3Z and NPC3Stats, and NPCOnLvl3 holds the scene
// name.
PlayerPrefs.SetFloat("NPC"+ArrInUse+"X", NPC_X[ArrInUse]);
PlayerPrefs.SetFloat("NPC"+ArrInUse+"Y", NPC_Y[ArrInUse]);
PlayerPrefs.SetFloat("NPC"+ArrInUse+"Z", NPC_Z[ArrInUse]);
PlayerPrefs.SetString("NPCOnLvl"+ArrInUse, Application.loadedLevelName);
Debug.Log("Saving character "+ArrInUse+" in "+Application.loadedLevelName);
if (CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster")
{
NPC_Stats[ArrInUse] = CreatedNPC[ArrInUse].GetComponent<Monster>().GetStat(1);
PlayerPrefs.SetInt("NPC"+ArrInUse+"Stats", NPC_Stats[ArrInUse]);
}
}
}

public static void LoadCharacters () {
ArrSize = NPCPrefabsS.Length-1;
ArrInUse = ArrSize;
while (ArrInUse != -1) {

// Stats are read for every slot, even slots saved in another scene, so CreateFollovers still sees
// their followers. A missing key reads as 0.
NPC_Stats[ArrInUse] = PlayerPrefs.GetInt("NPC"+ArrInUse+"Stats");
if (PlayerPrefs.GetString("NPCOnLvl"+ArrInUse) == Application.loadedLevelName) {
 // A missing NPC is created at the origin and then moved to its saved position.
 if (CreatedNPC[ArrInUse] == null) CreatedNPC[ArrInUse] = Instantiate(NPCPrefabsS[ArrInUse], Vector3.zero, Quaternion.Euler(0,90,0));
CreatedNPC[ArrInUse].transform.position = new Vector3(PlayerPrefs.GetFloat("NPC"+ArrInUse+"X"), PlayerPrefs.GetFloat("NPC"+ArrInUse+"Y"), PlayerPrefs.GetFloat("NPC"+ArrInUse+"Z"));
 if (CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster")
 {
 NPC_Stats[ArrInUse] = PlayerPrefs.GetInt("NPC"+ArrInUse+"Stats");
 CreatedNPC[ArrInUse].GetComponent<Monster>().SetStat(NPC_Stats[ArrInUse]);
 }
}

ArrInUse -=1;
} }

public static void CreateFollovers () {
ArrSize = NPCPrefabsS.Length-1;
ArrInUse = ArrSize;
if (GameObject.FindWithTag("Player") != null) NearPlayer = GameObject.FindWithTag("Player").transform;
for (ArrInUse = ArrSize; ArrInUse != -1 ; ArrInUse -=1)
{
// A stat of 1 marks a follower, which is placed half a unit along x from the player.
if (NPC_Stats[ArrInUse] == 1)
{
 if (NPCPrefabsS[ArrInUse].tag == "NPC" || NPCPrefabsS[ArrInUse].tag == "Monster") 
 {
  if (CreatedNPC[ArrInUse] == null)
   {
     CreatedNPC[ArrInUse] = Instantiate(NPCPrefabsS[ArrInUse], new Vector3(NearPlayer.position.x+0.5f, NearPlayer.position.y, NearPlayer.position.z), Quaternion.Euler(0,90,0));
     CreatedNPC[ArrInUse].GetComponent<Monster>().FollowPlayer(true);
   }
 }
}
}
}

public static void CheckFollovers () {
ArrSize = NPCPrefabsS.Length-1;
for (ArrInUse = ArrSize; ArrInUse != -1 ; ArrInUse -=1)
{
 // Only NPC or Monster tags carry a Monster component, as in SaveCharecters.
 if (CreatedNPC[ArrInUse] != null && (CreatedNPC[ArrInUse].tag == "NPC" || CreatedNPC[ArrInUse].tag == "Monster")) NPC_Stats[ArrInUse] = CreatedNPC[ArrInUse].GetComponent<Monster>().GetStat(1);
}
}
}
