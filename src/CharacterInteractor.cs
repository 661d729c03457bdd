using UnityEngine;

/// <summary>
/// Casts a 4-unit ray ahead each frame and sets ItemType for the faced object, which OnGUI turns
/// into an action button.
/// </summary>
public class CharacterInteractor : MonoBehaviour {
public static float ScanCorr = 0;
private RaycastHit hit;
private RaycastHit LastItemHit;
public static GameObject RayObj;
public static Transform RayObjT;

private Vector3 RayFwd;
/// <summary>
/// 1024 is bit 10; Update inverts it so the ray hits every layer except layer 10.
/// </summary>
private int layerMask = 1024;

private Rect Buttons;
public static int ItemType;
private int ResetScan = 5;
public static int BeaconV;

private GUIStyle LocalGUI;
private string ButtonText = string.Empty;
public bool AlternativeSave = false;

void Start () {
 LocalGUI = UMStats.AMG;
 Buttons = new Rect(Screen.width*0.6f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f);
 if (Connector.FPSCon == true) Init(1);
 else Init(2);
}

void Update () {
layerMask = 1024;
layerMask = ~layerMask;

if (RayObj != null && UMStats.CutSc == false && UMStats.Paused == false) 
{

// ItemType survives five frames without a hit before clearing, so the button does not flicker on
// brief misses.
if (ResetScan != 0) ResetScan-=1;
else ItemType = 0;

RayFwd = RayObjT.TransformDirection(Vector3.forward); 
 // ScanCorr lifts the ray origin by 1 when casting from the player, 0 from the camera.
 if (Physics.Raycast (new Vector3(RayObjT.position.x, RayObjT.position.y+ScanCorr, RayObjT.position.z), RayFwd, out hit, 4, layerMask)) 
 {

  // Several checks can match one tag in turn; the last match wins since each writes ItemType.
  if (hit.collider.tag == "OpenDoor")
 {
  ItemType = 1;
  ResetScan = 5;
  ButtonText = UMLang.OpenT+"/"+UMLang.CloseT;
 }

  if (hit.collider.tag == "TakeItem")
 {
  ItemType = 1;
  ResetScan = 5;
  ButtonText = UMLang.TakeT;
 }

 if (hit.collider.tag == "NPC")
 {
  ItemType = 1;
  ResetScan = 5;
  hit.collider.GetComponent<NPCTalk>().ShowSign();
  ButtonText = UMLang.TalkT;
 }

if (hit.collider.tag == "Item")
{
 ItemType = 5;
 ResetScan = 5;
}

if (hit.collider.tag == "SaveGame")
{
 ItemType = 6;
 ResetScan = 5;
}

if (hit.collider.tag == "WarpZone")
{
 ItemType = 7;
 ResetScan = 5;
}

if (hit.collider.tag == "Comment")
{
 ItemType = 8;
 ResetScan = 5;
}

if (hit.collider.tag == "MessBox")
{
 ItemType = 9;
 ResetScan = 5;
} 

if (hit.collider.tag == "Custom_Object_1")
{
 ItemType = 100;
 ResetScan = 5;
}
if (hit.collider.tag == "Custom_Object_2")
{
 ItemType = 101;
 ResetScan = 5;
}
if (hit.collider.tag == "Custom_Object_5")
{
 ItemType = 104;
 ResetScan = 5;
}

if (hit.collider.tag == "Custom_Object_6")
{
 ItemType = 105;
 ResetScan = 5;
}
// ResetScan is 5 only when this frame's hit set ItemType; that hit is kept for the buttons and
// the item pickup, which act on it after the ray has moved on.
if (ResetScan == 5) LastItemHit = hit;
}}}

void OnGUI () {
// OnGUI runs for several events a frame while GetKeyDown stays true, so E counts only in the
// repaint.
bool EPressed = Input.GetKeyDown("e") && Event.current.type == EventType.Repaint;
if (!(UMStats.Paused || UMStats.CustomPause))
{
// The E key acts as the on-screen button; the messages go to the hit that set ItemType, also after
// the ray has moved on.
if (ItemType == 1) if (GUI.Button(Buttons, ButtonText, LocalGUI) || EPressed) LastItemHit.collider.SendMessage("Click");
if (ItemType == 5) if (GUI.Button(Buttons, UMLang.TakeT, LocalGUI) || EPressed) 
{
 ItemType = 0;
 if (LastItemHit.collider != null) Destroy(LastItemHit.collider.gameObject);
// The names are those of the item that set ItemType; Destroy takes effect at the end of the frame.
if (LastItemHit.collider.name == "Clin_item")
 {
 UMItems.Item[11] = UMItems.Item[11] + 1;
 // 30 rounds are added alongside the item.
 UMItems.Item[39] = UMItems.Item[39] + 30; //2 auto clips
 BeaconV = 11;
 }
if (LastItemHit.collider.name == "Candle") {UMItems.Item[37] = UMItems.Item[37] + 1; BeaconV = 37;}
if (LastItemHit.collider.name == "Gear_item") {UMItems.Item[38] = UMItems.Item[38] + 1; BeaconV = 38;}
if (LastItemHit.collider.name == "Clip_item") UMItems.Item[39] = UMItems.Item[39] + 8;
 
if (LastItemHit.collider.name == "Heal_item")
{
 UMItems.Item[20] = UMItems.Item[20] + 1;
 BeaconV = 20;
}

if (LastItemHit.collider.name == "Bronze_key") UMItems.GiveKey(1);
}

// With AlternativeSave set, save points are detected but no save button is shown.
if (AlternativeSave == false) { if (ItemType == 6) if (GUI.Button(Buttons, UMLang.SaveGame, LocalGUI) || EPressed) UMSaveLoad.SavePlayer(); }

if (ItemType == 7) if (GUI.Button(Buttons, UMLang.OpenT+"/"+UMLang.CloseT, LocalGUI) || EPressed) LastItemHit.collider.SendMessage("LoadLevel");
if (ItemType == 8) if (GUI.Button(Buttons, UMLang.LookT, LocalGUI) || EPressed) LastItemHit.collider.SendMessage("ShowComment");
if (ItemType == 9) if (GUI.Button(Buttons, UMLang.LookT, LocalGUI) || EPressed) LastItemHit.collider.SendMessage("ShowMessBox");

}}

/// <summary>
/// Mode 1 casts from the main camera, mode 2 from the Player; RayObj is kept once found.
/// </summary>
public static void Init(int Mode) {

 if (Mode == 1) {
 ScanCorr = 0;
  if (RayObj == null) 
  {
  if (Camera.main != null) RayObj = Camera.main.gameObject;
  Debug.Log("Interactor: Raycasting from camera.");
  }
 if (RayObj == null) Debug.Log("Interactor: Fail to start raycasting from main camera for some reason.");
 else RayObjT = RayObj.transform;
 }

 if (Mode == 2) {
  ScanCorr = 1;
  if (RayObj == null) 
  {
  RayObj = GameObject.FindWithTag("Player");
  if (RayObj != null) Debug.Log("Interactor: Raycasting from Player.");
  }
  if (RayObj != null) RayObjT = RayObj.transform;
 }
}
}
