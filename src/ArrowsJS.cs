using UnityEngine;

public class ArrowsJS : MonoBehaviour {
private Vector2 touchPosition;
public Texture2D ArrowU;
private Rect ArrowUT;
public Texture2D ArrowL;
private Rect ArrowLT;
public Texture2D ArrowR;
private Rect ArrowRT;
public Texture2D ArrowD;
private Rect ArrowDT;

void Start () {
// Sizes use Screen.width for both sides so buttons stay square; e.g. at 1000x600 each is 100x100,
// left arrow at (10, 480).
ArrowLT = new Rect(Screen.width*0.01f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
ArrowDT = new Rect(Screen.width*0.11f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
ArrowUT = new Rect(Screen.width*0.11f, Screen.height * 0.63f, Screen.width * 0.1f, Screen.width * 0.1f);
ArrowRT = new Rect(Screen.width*0.21f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
}

void Update () {
if (UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false) {
for (int i = 0; i < Input.touchCount; ++i) {
 touchPosition = Input.GetTouch(i).position;
 // Touch y counts from the bottom but GUI Rects from the top, so it is flipped before Contains.
 touchPosition.y = Screen.height - touchPosition.y;

 if (ArrowLT.Contains(touchPosition)) { }
 if (ArrowDT.Contains(touchPosition)) { }
 if (ArrowUT.Contains(touchPosition)) { }
 if (ArrowRT.Contains(touchPosition)) { }
}}}


void OnGUI () {
// Arrows are hidden under the same pause and cutscene conditions that stop touch handling.
if (UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false) {
 GUI.DrawTexture(ArrowLT, ArrowL);
 GUI.DrawTexture(ArrowDT, ArrowD);
 GUI.DrawTexture(ArrowUT, ArrowU);
 GUI.DrawTexture(ArrowRT, ArrowR);
}}
}
