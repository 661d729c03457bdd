/*
 * Shows a character button with the portrait while no in-game menu, conversation or pause is up.
 * Pressing it, once the start delay has run out, opens a framed panel through ShowSk. While the
 * panel is shown, the button is hidden. Escape closes the panel and sets normal time through
 * TimeC. The GUI styles and frame textures are borrowed from UMStats in Start.
 */
using UnityEngine;

[System.Serializable]
public class Skills : MonoBehaviour {
	
	[System.NonSerialized]
	public static GUIStyle LocalMen;
	[System.NonSerialized]
	public static bool Shown;
	
	private Rect SkMenR;
	private Rect SkButtonR;														 
	private Texture2D CharacterButton;
	public Texture2D CharacterPortrait;	
	private Texture2D Ramka;
	private Rect RamkaR;
	
	[System.NonSerialized]
	public static GUIStyle EmptyGUI;			 
	[System.NonSerialized]
	public static int PressDelay = 10;
	
	
	// Use this for initialization
	public void Start () {
		LocalMen = UMStats.LLO;
		CharacterButton = UMStats.BPc;
		EmptyGUI = UMStats.EGUI;
		Ramka = UMStats.RTe;
		
		SkMenR = new Rect(Screen.width * 0.1f, Screen.height * 0.15f, Screen.width * 0.8f, Screen.height * 0.1f);
		SkButtonR = new Rect(Screen.width * 0.01f, Screen.height * 0.15f, Screen.width * 0.1f, Screen.width * 0.1f);		
		RamkaR = new Rect(Screen.width * 0.02f, Screen.height * 0.1f, Screen.width * 0.98f, Screen.height * 0.9f);
	}
	
	// Update is called once per frame
	public void Update () {
	
		// The countdown runs every frame regardless of whether the panel or the button is shown.
		if (PressDelay > 0) --PressDelay;
	
		if (Shown == true)
			if (Input.GetKeyDown(KeyCode.Escape))	
			{
				Shown = false;
				TimeC.TimeSet(1);
			}
	}
	
	public void OnGUI () {
		
		if (InGameMen.Showing == false)
		{
			// The Time.timeScale check hides the button whenever time is stopped, including pauses
			// set through TimeC.
			if (ConversationController.ConversationState == 0 && Time.timeScale != 0 && Shown == false)
			{
				GUI.DrawTexture(SkButtonR, CharacterButton);
				GUI.DrawTexture(SkButtonR, CharacterPortrait);		
				if (GUI.Button(SkButtonR, "", EmptyGUI) && PressDelay == 0)
					ShowSk();						
			}		
		
			if (Shown == true)
			{
				GUI.DrawTexture(RamkaR, Ramka);
				if (GUI.Button(SkMenR, UMLang.Stats, LocalMen))
				{
				}
			}
		}
	
	
	}
	
	/// <summary>
	/// ShowSk is static so other code can open the panel. Setting ConversationState to 0 ends any
	/// conversation, which TimeC.Update reads when choosing the time scale.
	/// </summary>
	public static void ShowSk () {
		ConversationController.UncheckPause = false;
		ConversationController.ConversationState = 0;
		Shown = true;
	}
}
