/*
 * Controls Time.timeScale through a state code kept in Stat: 0 paused, 1 normal, 2 fast at
 * SpeedUpTimeRate. Update decides the scale every frame from player HP, the speedup counter,
 * conversation state and the in-game menu. PauseC toggles between paused and normal, but does
 * nothing while fast.
 */
using UnityEngine;

[System.Serializable]
public class TimeC : MonoBehaviour {
	
	[System.NonSerialized]
	public static int Stat = 1;
	[System.NonSerialized]
	public static int SpeedUpTimeRate = 30;
	[System.NonSerialized]
	public static int TimeSpeedup;
	[System.NonSerialized]
	public static bool PausedAtStart;
	
	
	public void Start () {
		if (PausedAtStart == true)
			TimeC.TimeSet(0);
		else TimeC.TimeSet(1);
	}
	
	// Update is called once per frame
	public void Update () {
	// Later steps override earlier ones within a frame: a speedup sets 2, but a conversation
	// outside ActionConvState then sets 0. With HP at 0 or below, time stays stopped.
	if (UMHar.PlayerHP > 0)
	{
		if (TimeSpeedup > 0) TimeC.TimeSet(2);
		else if (Stat == 2) TimeC.TimeSet(1);
	
		if (ConversationController.ConversationState == 0)
		{
			if (TimeSpeedup == 0 && InGameMen.Showing == false) TimeC.TimeSet(1);
		}
		else if (ConversationController.ActionConvState == ConversationController.ConversationState)
			TimeC.TimeSet(1);
		else TimeC.TimeSet(0);
	}
	else TimeSet(0);
	}	
	
	/// <summary>
	/// Values other than 0, 1 and 2 change neither the time scale nor Stat.
	/// </summary>
	public static void TimeSet (int Set) {
		if (Set == 0)
		{
			Time.timeScale = 0;
			Stat = 0;
		}
		if (Set == 1)
		{
			Time.timeScale = 1;
			Stat = 1;
		}
		if (Set == 2)
		{
			Time.timeScale = SpeedUpTimeRate;
			Stat = 2;
		}
	}
	
	public static void PauseC () {
		if (Stat != 2)
		{
			if (Stat == 0) TimeSet(1);
			else TimeSet(0);
		}
	}
}
