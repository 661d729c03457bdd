/*
 * Shows a one-time tip as a clickable GUI box, either when MenState and Stat.AP1 match with
 * ShowIfTipState 0, or when a nonzero ShowIfTipState equals Stat.TS; clicking or the timer running
 * out hides it for good.
 */
using System;
using UnityEngine;


[Serializable]
public class UniTip : MonoBehaviour
{
    public GUIStyle TipGUI;
    public float TipWidth = 0;
    public float TipHigh = 0;
    float UsingHigh = 0;
    
    public float InsertTipWidth = 0;
    public float InsertTipHigh = 0;
    public int ShowIfMenState = 0;
    public int ShowIfAPState = 0;
    public int ShowIfTipState = 0;
    
    public string TipText = string.Empty;
    
    bool TipShown = false;
    float TipTimer = 5;

    Rect TipRect = new Rect();
    
    public virtual void Start()
    {
    TipShown = false;
    // Losing 0.3 per second of drawn time, 3 gives about ten seconds on screen.
    TipTimer = 3;
    }


public virtual void Update()
{
  // Portrait quadruples the height, a fraction of screen width; the font still follows TipHigh, so
  // text does not grow.
  if(Stat.Portrait == true)
      UsingHigh = TipHigh * 4;
    else
      UsingHigh = TipHigh;

    TipRect = new Rect(Screen.width * InsertTipWidth, Screen.height * InsertTipHigh, Screen.width * TipWidth, Screen.width * UsingHigh);
    TipGUI.fontSize = (int)(Screen.height * (TipHigh / 2));
}
    
    
public virtual void OnGUI()
{
if (TipShown == false && TipTimer > 0)
{
    
if (GameStat.MenState == ShowIfMenState && ShowIfAPState == Stat.AP1 && ShowIfTipState == 0)
{

    if (GUI.Button (TipRect, TipText, TipGUI))
    {
    TipShown = true;
    }
    // The timer counts down only while the tip is drawn, once a frame in the repaint, since OnGUI
    // can run more than once per frame.
    if (Event.current.type == EventType.Repaint) TipTimer-=0.3f*Time.deltaTime;
}

if (ShowIfTipState != 0 && ShowIfTipState == Stat.TS)
{

    if (GUI.Button (TipRect, TipText, TipGUI))
    {
    TipShown = true;
    }
    if (Event.current.type == EventType.Repaint) TipTimer-=0.3f*Time.deltaTime;
}


}
}

}
