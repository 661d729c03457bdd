/*
 * Shows a full-screen overlay whose opacity is the static alpha, and uses it to fade a level in at
 * start and out at the end. Start pauses the game and lays out the screen rectangles. Update
 * counts a timer, then sets the target to 0 and unpauses. It eases alpha toward Target every
 * frame. A later FadeInOut(1) from elsewhere drives alpha back up. When alpha reaches that target,
 * LevelEnd becomes true, and OnGUI shows a Continue button that loads LevelToLoadAfterFadeout.
 * Other scripts change the texts through the static LBCT, CTex, UHea and DoBu, which Update copies
 * into the instance fields.
 */
using System;
using UnityEngine;


#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618

[Serializable]
public class FadeIn : MonoBehaviour
{
	public string LevelToLoadAfterFadeout = String.Empty;
	public Texture2D background;
	
	private Rect AllScreen;
	public string LeftBottomCornerText = String.Empty;
	private Rect LeftBottomCornerTextR;
	public string CentralText = String.Empty;
	private Rect CentralTextR;
	public string UpperHead = String.Empty;
	private Rect UpperHeadR;
	public string DownButton = String.Empty;
	private Rect DownButtonR;

	[NonSerialized] public static string LBCT = String.Empty;

	[NonSerialized] public static string CTex = String.Empty;

	[NonSerialized] public static string UHea = String.Empty;

	[NonSerialized] public static string DoBu = String.Empty;

	[NonSerialized] public static float TimerUp = 0;

	[NonSerialized] public static bool LevelBegin = false;

	[NonSerialized] public static bool LevelEnd = false;

	/// <summary>
	/// Starts at 1, fully opaque, so the first frames hide the scene until the fade begins.
	/// </summary>
	[NonSerialized] public static float alpha = 1;

	[NonSerialized] public static float Target = 0;


	public virtual void Awake()
	{
		FadeIn.alpha = 1;
	}
	
	
	public virtual void Start()
	{
		UMStats.Paused = true;
		UMStats.Paused = true;
		FadeIn.LevelBegin = false;
		FadeIn.LevelEnd = false;
		FadeIn.TimerUp = 0;
		FadeIn.Target = 0;
		// Static fields outlive a scene load, so the header is cleared here to keep an earlier
		// scene's text from showing.
		DownButton = String.Empty;
		UpperHead = String.Empty;
		FadeIn.UHea = String.Empty;
		// The rectangles are computed once from the screen size at Start, so a later resolution
		// change does not move them.
		AllScreen = new Rect(0, 0, Screen.width, Screen.height);
		CentralTextR = new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.6f, Screen.height * 0.2f);
		LeftBottomCornerTextR = new Rect(Screen.width * 0.01f, Screen.height * 0.9f, Screen.width * 0.5f, Screen.height * 0.1f);
		UpperHeadR = new Rect(Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.1f);
		DownButtonR = new Rect(Screen.width * 0.2f, Screen.height * 0.8f, Screen.width * 0.6f, Screen.height * 0.1f);
	}
	
	
	public virtual void Update()
	{
		if (!FadeIn.LevelBegin)
		{
			// Grows by a fixed amount per frame instead of by frame time; with a fixed step of
			// 0.02 it gains 0.018 per frame and passes 2 on the 112th frame.
			FadeIn.TimerUp += 0.9f * Time.fixedDeltaTime;
		}
		
		// Copies only on a change and skips null, so a null static leaves the last text in place.
		if (FadeIn.LBCT != null && LeftBottomCornerText != FadeIn.LBCT)
		{
			LeftBottomCornerText = FadeIn.LBCT;
		}
		
		if (FadeIn.CTex != null && CentralText != FadeIn.CTex)
		{
			CentralText = FadeIn.CTex;
		}
		
		if (FadeIn.UHea != null && UpperHead != FadeIn.UHea)
		{
			UpperHead = FadeIn.UHea;
		}
		
		if (FadeIn.DoBu != null && DownButton != FadeIn.DoBu)
		{
			DownButton = FadeIn.DoBu;
		}
		
		// Runs once, because LevelBegin is set right after; from then on the timer stops and the
		// easing below takes over.
		if (FadeIn.TimerUp > 2 && !FadeIn.LevelBegin)
		{
			FadeIn.FadeInOut(0);
			FadeIn.LevelBegin = true;
			UMStats.Paused = false;
			UMStats.CustomPause = false;
		}
		
		if (FadeIn.LevelBegin == true)
		{
			if (FadeIn.Target < FadeIn.alpha)
			{
				// Lerp with a small t only closes a fraction of the gap each frame and never lands
				// exactly, so alpha snaps once within 0.1; at dt 0.02, t is 0.008 and alpha goes
				// from 1 to 0.992.
				if (FadeIn.alpha <= FadeIn.Target + 0.1f)
				{
					FadeIn.alpha = FadeIn.Target;
				}
				else
				{
					FadeIn.alpha = Mathf.Lerp(FadeIn.alpha, FadeIn.Target, 0.4f * Time.deltaTime);
				}
			}
			
			if (FadeIn.Target > FadeIn.alpha)
			{
				// Reaching an upward target ends the level: CutSc also blocks Escape in InGameMen,
				// and LevelEnd makes OnGUI draw the Continue button.
				if (FadeIn.alpha >= FadeIn.Target - 0.1f)
				{
					FadeIn.alpha = FadeIn.Target;
					UMStats.CutSc = true;
					FadeIn.LevelEnd = true;
				}
				else
				{
					FadeIn.alpha = Mathf.Lerp(FadeIn.alpha, FadeIn.Target, 0.7f * Time.deltaTime);
				}
			}
		}
	}
	
	
	public virtual void OnGUI()
	{
		// Lower depth draws on top, so the overlay covers other OnGUI output.
		GUI.depth = -1000;
		// The colour's alpha applies to everything drawn after it in this call, so the texture and
		// all labels fade together.
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, FadeIn.alpha);
		GUI.DrawTexture(AllScreen, background);
		GUI.Label(LeftBottomCornerTextR, LeftBottomCornerText, UMStats.SWLO);
		GUI.Label(CentralTextR, CentralText, UMStats.SWLO);
		GUI.Label(UpperHeadR, UpperHead, UMStats.IMG);
		
		if (FadeIn.LevelEnd == true)
		{
			DownButton = UMLang.Continue;
			
			if (GUI.Button(DownButtonR, DownButton, UMStats.AMG))
			{
				Application.LoadLevel(LevelToLoadAfterFadeout);
			}
		}
	}
	
	
	/// <summary>
	/// Only sets the target; alpha moves toward it in Update, and only once LevelBegin is true.
	/// </summary>
	public static void FadeInOut(float TargetF)
	{
		FadeIn.Target = TargetF;
	}
	
	
	public virtual void Main()
	{
	}
}
