/*
 * Turns a short screen tap into a physics raycast from the main camera, up to ClickDistance, and
 * reports the hit through static fields: the collider's name, its tag, the hit point, or by moving
 * MoveObject to the point. Start must run first, because it caches the camera, the distance and
 * the two joystick rects inside which taps are ignored. The static Check methods call Click with
 * modes 1 to 3, and Update drives mode 4 when Mode is ClickAndMove.
 */
using UnityEngine;

public class ClickToObject : MonoBehaviour {
 public static string Return = string.Empty;
 public static string ReturnTag = string.Empty;
 public static Vector3 ReturnT;
 public float ClickDistance = 4.0f;
 public static float CD;
 public static Camera MainCam;
 public static Transform MainCamT;
 public Transform MoveObject;
 public static Transform MPT;
 public Mod Mode;
 public static Ray ray;
 public static RaycastHit TapHit;
 public static Vector2 ClickPosition;
 public static Vector2 touchPositionRev;
 public GameObject[] ExeptionRectObject = new GameObject[2];
 public static Rect[] ExeptionRect = new Rect[2];

void Start () {
 CD = ClickDistance;
 Connector.CamInit();
 MainCam = Connector.MainCamera;
 MainCamT = MainCam.gameObject.transform;
// MPT is set only here, so mode 4 needs MoveObject assigned.
if (MoveObject != null) MPT = MoveObject;

 if (ExeptionRectObject[0] != null) ExeptionRect[0] = ExeptionRectObject[0].GetComponent<CustomJoystick>().GetRect();
 if (ExeptionRectObject[1] != null) ExeptionRect[1] = ExeptionRectObject[1].GetComponent<CustomJoystick>().GetRect();
}

void Update () {
 if (Mode == Mod.ClickAndTag) ReturnTag = CheckTag();
 if (Mode == Mod.ClickAndTag) ReturnTag = "nan";
 if (Mode == Mod.ClickAndMove) Click(4);
}

public static string CheckName() {
Click(1);
return Return;
}

public static string CheckTag() {
Click(2);
return Return;
}

public static Vector3 CheckLocation() {
Click(3);
return ReturnT;
}

/// <summary>
/// Mode 1 stores the name, 2 the tag and 3 the point, and mode 4 moves MPT. Modes 1 to 3 also send
/// Click to the hit object and mode 4 sends Click3P, neither needing a receiver. With no touches
/// Return becomes "nan"; with touches but no tap that hits, Return and ReturnT keep their earlier
/// values.
/// </summary>
public static void Click(int Mode) {
if (Input.touchCount > 0)
{ //if there is at least one touch...
 for (int i = 0; i < Input.touchCount; ++i) { //check whole touches
 Vector2 Rev = Input.GetTouch(i).deltaPosition;
   if (Input.GetTouch(i).phase == TouchPhase.Ended) {

       // A touch counts as a tap only if it ends with a vertical delta under one pixel either way;
       // for example, 0.5 passes and 1 fails.
       if (!((Rev.y >=1) || (Rev.y <=-1))) {

       ClickPosition = Input.GetTouch(i).position;
       touchPositionRev = ClickPosition;
       // The exception rects use GUI coordinates with y from the top, so that test uses the
       // flipped point while the ray uses the raw position.
       touchPositionRev.y = Screen.height - ClickPosition.y;

         ray = MainCam.ScreenPointToRay(ClickPosition);
       if (!ExeptionRect[0].Contains(touchPositionRev))
       if (!ExeptionRect[1].Contains(touchPositionRev)) 
        if (Physics.Raycast(ray, out TapHit, CD)) {
          if (Mode == 1) Return = TapHit.collider.name;
          if (Mode == 2) Return = TapHit.collider.tag;
          if (Mode == 3) ReturnT = TapHit.point;
          if (Mode == 4) MPT.position = TapHit.point;
          if (Mode == 1 || Mode == 2 || Mode == 3) TapHit.collider.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
          if (Mode == 4) TapHit.collider.SendMessage("Click3P", SendMessageOptions.DontRequireReceiver);
        }
       }
    }
 }
}
else Return = "nan";
}
}
