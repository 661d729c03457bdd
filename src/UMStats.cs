using UnityEngine;

/// <summary>
/// Shared flags and looks of the adventure kit; the looks are set in the inspector and copied to
/// statics in Awake, so every script reaches them without a reference.
/// </summary>
[System.Serializable]
public class UMStats : MonoBehaviour
{
	[System.NonSerialized] public static bool Paused;
	/// <summary>
	/// A cutscene runs: controls and the pause key are off.
	/// </summary>
	[System.NonSerialized] public static bool CutSc;
	[System.NonSerialized] public static bool CustomPause;
	/// <summary>
	/// Set to ask UMItems to empty the inventory on its next Update.
	/// </summary>
	[System.NonSerialized] public static bool ResetItems;
	/// <summary>
	/// Cursor speed: 0 slow, 1 normal, 2 fast.
	/// </summary>
	[System.NonSerialized] public static int Sens = 1;
	[System.NonSerialized] public static int UsedWarpDoor;
	[System.NonSerialized] public static int UsedDynamicWarpDoor = -1;

	public Texture2D ButtonPicture;
	public Texture2D Frame;
	public GUIStyle EmptyStyle;
	public GUIStyle LargeStyle;
	public GUIStyle SmallWhiteStyle;
	public GUIStyle SmallStyle;
	public GUIStyle InfoStyle;
	public GUIStyle ActionStyle;
	public string MainMenuScene = string.Empty;

	[System.NonSerialized] public static Texture2D BPc;
	[System.NonSerialized] public static Texture2D RTe;
	[System.NonSerialized] public static GUIStyle EGUI;
	[System.NonSerialized] public static GUIStyle LLO;
	[System.NonSerialized] public static GUIStyle SWLO;
	[System.NonSerialized] public static GUIStyle SLO;
	[System.NonSerialized] public static GUIStyle IMG;
	[System.NonSerialized] public static GUIStyle AMG;
	[System.NonSerialized] public static string MMN;

	public virtual void Awake()
	{
		BPc = ButtonPicture;
		RTe = Frame;
		EGUI = EmptyStyle;
		LLO = LargeStyle;
		SWLO = SmallWhiteStyle;
		SLO = SmallStyle;
		IMG = InfoStyle;
		AMG = ActionStyle;
		MMN = MainMenuScene;
	}
}
