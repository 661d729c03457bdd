using UnityEngine;

/// <summary>
/// Game-wide state shared by the menus, the levels and the adventure kit; static, so it outlives
/// scene loads.
/// </summary>
[System.Serializable]
public class GameStat : MonoBehaviour
{
	/// <summary>
	/// The menu or play state: 0 the main menu, 10 and 11 play, 20 the end of a level, 30 and 31 the
	/// briefing.
	/// </summary>
	[System.NonSerialized] public static int MenState;
	/// <summary>
	/// 0 English, 1 Russian.
	/// </summary>
	[System.NonSerialized] public static int Lang;
	/// <summary>
	/// [0] is the id of the current level.
	/// </summary>
	[System.NonSerialized] public static int[] mainQuest = new int[1];
	/// <summary>
	/// The numeric value of Targ for a demo build, 0 for the full version.
	/// </summary>
	[System.NonSerialized] public static int TargPlatform;
	[System.NonSerialized] public static int points;
	[System.NonSerialized] public static int levelsOpened;
}
