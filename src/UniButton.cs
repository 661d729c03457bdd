/*
 * Draws a screen-relative GUI button that slides in horizontally while its menu state is active
 * and, when clicked, changes GameStat.MenState, opens a URL or loads a scene. Update rebuilds the
 * rectangle every frame and refreshes label and font size every sixth frame; OnGUI picks
 * visibility from MenState and the DoNotDisappear flags, snapping hidden buttons back to their
 * start; HandleButton animates, draws and acts.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

using Boo.Lang.Runtime;

[Serializable]
public class UniButton : MonoBehaviour
{
    public float ButtonWidth = 0;
    public float ButtonHigh = 0;
    public GUIStyle ButtonStyle;
    Rect ButtonRect = new Rect();
    float XRect = 0;
    
    public string ButtonName = string.Empty;
    public string ButtonNameLang_1 = string.Empty;
    string ButtionShow = string.Empty;
    
    public float InsertButtonWidth = 0;
    public float InsertButtonHigh = 0;
    public int AppearIfMenuStatus = 0;
    public int MenuStatusIfPressed = 0;
    public int AdditionalParameter = 0;
    
    public string HTTPOrScene = string.Empty;
    public bool DoNotDisappearIfMore = false;
    public bool DoNotDisappearIfLess = false;
    public Md Mode = Md.Button;
    public bool AppiarFromRightEdge = false;
    public bool SmallText = false;

    public bool HighInsteadWidth = false;
    public bool WidthInsteadHigh = false;

    /// <summary>
    /// Off-screen start: minus ButtonWidth puts the right edge at the left screen edge, 1 puts the
    /// left edge at the right edge.
    /// </summary>
    float XRectStart = 0;
    
    
    public virtual void Start()
    {
    if (AppiarFromRightEdge == false)
    	XRectStart = 0 - ButtonWidth;
    else
    	XRectStart = 1;
    
        XRect = XRectStart;
    }
    
   /// <summary>
   /// Counts 5 down to 0, so refreshes happen once every six Update calls; the label stays empty
   /// until the first.
   /// </summary>
   int TimerOPT = 5;
    
    public virtual void Update()
    {
    if (HighInsteadWidth == false && WidthInsteadHigh == false)
        ButtonRect = new Rect(Screen.width * XRect, Screen.height * InsertButtonHigh, Screen.width * ButtonWidth, Screen.height * ButtonHigh);
    
    
    // HighInsteadWidth sizes width from screen height, WidthInsteadHigh sizes height from screen
    // width; with both set the latter wins.
    if (HighInsteadWidth == true)
        ButtonRect = new Rect(Screen.width * XRect, Screen.height * InsertButtonHigh, Screen.height * ButtonWidth, Screen.height * ButtonHigh);
    
    if (WidthInsteadHigh == true)
        ButtonRect = new Rect(Screen.width * XRect, Screen.height * InsertButtonHigh, Screen.width * ButtonWidth, Screen.width * ButtonHigh);
    

    
    if (TimerOPT != 0)
        TimerOPT--;
    else
    {
    TimerOPT = 5;
        
    if (GameStat.Lang == 0)
        ButtionShow = ButtonName;

    if (GameStat.Lang == 1)
        ButtionShow = ButtonNameLang_1;
   
    // ButtonHigh 0.1 on a 1080-pixel-high screen gives font 97, or 54 with SmallText.
    if (SmallText == false)
       ButtonStyle.fontSize = (int)(Screen.height * (ButtonHigh-0.01f));
    else
       ButtonStyle.fontSize = (int)(Screen.height * (ButtonHigh / 2));
    }
    }
    
    
    
    public virtual void OnGUI()
    {
    GUI.depth = 2;
    	        
    // Neither flag: shown only at an exact match; IfMore: at that state or above; IfLess: at it or
    // below; both: always.
    if (DoNotDisappearIfMore == false && DoNotDisappearIfLess == false)
    if (GameStat.MenState == AppearIfMenuStatus)
    {
     HandleButton();   
    }
    else
    XRect = XRectStart;

    	if (DoNotDisappearIfMore == true && DoNotDisappearIfLess == false)
    if (GameStat.MenState >= AppearIfMenuStatus)
    {
        HandleButton();
    }
    else
		XRect = XRectStart;

	if (DoNotDisappearIfLess == true && DoNotDisappearIfMore == false)
    if (GameStat.MenState <= AppearIfMenuStatus)
    {
        HandleButton();
    }
    else
    	XRect = XRectStart;

   
    if (DoNotDisappearIfLess == true && DoNotDisappearIfMore == true)
    HandleButton();

    }
    
    
    public virtual void ShowVal(string lang1, string lang2)
    {
    ButtonName = lang1;
    ButtonNameLang_1 = lang2;
    }
    
    public virtual void ShowVal(int lang1, int lang2)
    {
    ButtonName = RuntimeServices.op_Addition(string.Empty, lang1);
    ButtonNameLang_1 = RuntimeServices.op_Addition(string.Empty, lang2);
    }
    
    public virtual void HandleButton()
    {
    // Moves XRect a fixedDeltaTime fraction of the remaining gap on each call, so the slide eases
    // out.
    XRect = Mathf.Lerp(XRect, InsertButtonWidth, 1 * Time.fixedDeltaTime);
    
    if (GUI.Button (ButtonRect, ButtionShow, ButtonStyle))
    {
    	if (Mode == Md.Button)
        {
        GameStat.MenState = MenuStatusIfPressed;
        // Zero leaves Stat.AP1 unchanged.
        if (AdditionalParameter != 0)
            Stat.AP1 = AdditionalParameter;
        }


        if (Mode == Md.Link)
        {
        Application.OpenURL(HTTPOrScene);
        }
        
        
        if (Mode == Md.LoadScene)
        {
        SceneManager.LoadScene(HTTPOrScene);
        }
    }
    
    // The label shows the new score after the next refresh in Update.
    if (Mode == Md.Score)
    {
    ButtonName = RuntimeServices.op_Addition(string.Empty, CoinsHandler.CurScore);
    ButtonNameLang_1 = RuntimeServices.op_Addition(string.Empty, CoinsHandler.CurScore);
    }
    }
    
    
}
