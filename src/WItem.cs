using UnityEngine;

/// <summary>
/// The item the player holds in the right hand; 0 means the hand is empty.
/// </summary>
[System.Serializable]
public class WItem : MonoBehaviour
{
	[System.NonSerialized] public static int ItemInRightHand;

	public static void ResetState()
	{
		ItemInRightHand = 0;
	}
}
