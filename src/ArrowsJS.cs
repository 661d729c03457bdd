/*
 * Draws four on-screen arrow buttons and turns touches on them into Connector joystick axes; both
 * the drawing and the input stop while paused, custom-paused or in a cutscene.
 */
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
// Each arrow is a square with sides a tenth of the screen width. For example, at 1000x600 the left
// arrow spans x 10 to 110 and y 480 to 580.
ArrowLT = new Rect(Screen.width*0.01f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
ArrowDT = new Rect(Screen.width*0.11f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
ArrowUT = new Rect(Screen.width*0.11f, Screen.height * 0.63f, Screen.width * 0.1f, Screen.width * 0.1f);
ArrowRT = new Rect(Screen.width*0.21f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f);
}

void Update () {
if (UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false) {
for (int i = 0; i < Input.touchCount; ++i) {
 // Touches are read in order, so the last touch over an arrow sets the axes.
 touchPosition = Input.GetTouch(i).position;
 // Touch positions count y from the bottom and GUI rects count it from the top, so y is flipped
 // before testing.
 touchPosition.y = Screen.height - touchPosition.y;

 // Each arrow writes the left stick's step 1 for that side; a touch that ends zeroes it.
 if (ArrowLT.Contains(touchPosition)) { Connector.JoyInputX = 1; Connector.JoyInputY = 0; }
 if (ArrowDT.Contains(touchPosition)) { Connector.JoyInputX = 0; Connector.JoyInputY = 1; }
 if (ArrowUT.Contains(touchPosition)) { Connector.JoyInputX = 0; Connector.JoyInputY = -1; }
 if (ArrowRT.Contains(touchPosition)) { Connector.JoyInputX = -1; Connector.JoyInputY = 0; }
 // Any finger lifting zeroes both axes, even while another finger still holds an arrow.
 if (Input.GetTouch(i).phase == TouchPhase.Ended) { Connector.JoyInputX = 0; Connector.JoyInputY = 0; }
}}}


void OnGUI () {
if (UMStats.Paused == false && UMStats.CutSc == false && UMStats.CustomPause == false) {
 GUI.DrawTexture(ArrowLT, ArrowL);
 GUI.DrawTexture(ArrowDT, ArrowD);
 GUI.DrawTexture(ArrowUT, ArrowU);
 GUI.DrawTexture(ArrowRT, ArrowR);
}}
}
