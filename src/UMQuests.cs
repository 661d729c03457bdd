using UnityEngine;

/// <summary>
/// Quest states by quest id, set by the quest components when they complete.
/// </summary>
[System.Serializable]
public class UMQuests : MonoBehaviour
{
	[System.NonSerialized] public static int[] QuestState = new int[100];

	public static void SetQuest(int QuestID, int State)
	{
		QuestState[QuestID] = State;
		Debug.Log("Quest " + QuestID + " set to state " + State);
	}
}
