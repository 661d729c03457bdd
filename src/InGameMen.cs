/*
 * Draws the pause menu and the death screen. Update turns Escape into a TimeC.PauseC call, and
 * each frame it decides whether the menu shows. OnGUI picks the pause buttons while UMHar.PlayerHP
 * is above 0, and otherwise the death screen, which also stores a new top score.
 */
using System;
using UnityEngine;


#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618
[Serializable]
public class InGameMen : MonoBehaviour
{
	/// <summary>
	/// Frames left during which Escape is ignored; it is set to 50 after a press and drops by one
	/// each frame.
	/// </summary>
	private int PressDelay;
	private Rect RamMenR;
	private Rect PauseR;
	private Rect ContR;
	private Rect SaveGameR;
	private Rect ExitR;
	public bool InGameSaveOption;
	public GUIStyle MenGUI;
	[NonSerialized] public static GUIStyle LargeMen;
	[NonSerialized] public static bool Showing;


	public virtual void Start()
	{
		// The font scales with screen height; at 1080 pixels it is 97, since the cast drops the
		// fraction of 97.2.
		MenGUI.fontSize = (int)(Screen.height * 0.09f);
		InGameMen.LargeMen = UMStats.LLO;
		RamMenR = new Rect(Screen.width * 0.33f, Screen.height * 0.2f, Screen.width * 0.33f, Screen.height * 0.6f);
		PauseR = new Rect(Screen.width * 0.33f, Screen.height * 0.09f, Screen.width * 0.33f, Screen.height * 0.1f);
		ContR = new Rect(Screen.width * 0.33f, Screen.height * 0.21f, Screen.width * 0.33f, Screen.height * 0.1f);
		SaveGameR = new Rect(Screen.width * 0.33f, Screen.height * 0.32f, Screen.width * 0.33f, Screen.height * 0.1f);
		ExitR = new Rect(Screen.width * 0.33f, Screen.height * 0.66f, Screen.width * 0.33f, Screen.height * 0.1f);
	}
	
	
	public virtual void Update()
	{
		if (PressDelay != 0)
		{
			PressDelay--;
		}
		
		// Escape is ignored during a cutscene, which FadeIn starts when its fade-out completes.
		if (Input.GetKeyDown(KeyCode.Escape) && PressDelay == 0 && !UMStats.CutSc)
		{
			PressDelay = 50;
			TimeC.PauseC();
		}
		
		// Recomputed every frame, so the menu hides as soon as TimeC.Stat leaves 0 or a
		// conversation starts.
		if (TimeC.Stat == 0 && ConversationController.ConversationState == 0)
		{
			InGameMen.Showing = true;
		}
		else
		{
			InGameMen.Showing = false;
		}
	}
	
	
	public virtual void OnGUI()
	{
		if (InGameMen.Showing == true)
		{
			if (UMHar.PlayerHP > 0)
			{
				GUI.DrawTexture(RamMenR, UMStats.RTe);
				
				// Used as a title only, so the press does nothing.
				if (GUI.Button(PauseR, UMLang.Pause, InGameMen.LargeMen))
				{
				}
				
				if (GUI.Button(ContR, UMLang.Continue, MenGUI))
				{
					TimeC.PauseC();
				}
				
				// The && skips drawing the save button entirely when saving is turned off; after
				// saving, the game unpauses.
				if (InGameSaveOption == true && GUI.Button(SaveGameR, UMLang.SaveGame, MenGUI))
				{
					UMSaveLoad.SavePlayer();
					TimeC.PauseC();
				}
				
				if (GUI.Button(ExitR, UMLang.Exit, MenGUI))
				{
					Application.LoadLevel(UMStats.MMN);
				}
			}
			else
			{
				// Only a better score replaces the saved best.
				if (UMHar.CurrScore > UMHar.TopScore)
				{
					UMHar.TopScore = UMHar.CurrScore;
					// This runs on every OnGUI call while dead, but TopScore is updated first, so
					// the value is written once per new best.
					PlayerPrefs.SetFloat("TopScore", UMHar.CurrScore);
				}
				
				GUI.DrawTexture(RamMenR, UMStats.RTe);
				
				if (GUI.Button(PauseR, UMLang.Death, InGameMen.LargeMen))
				{
				}
				
				if (GUI.Button(ExitR, UMLang.Exit, MenGUI))
				{
					Application.LoadLevel(UMStats.MMN);
				}
			}
		}
	}
	
	
	public virtual void Main()
	{
	}
}
