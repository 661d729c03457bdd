using UnityEngine;

/// <summary>
/// Counts the monsters killed.
/// </summary>
[System.Serializable]
public class BasicResMod : MonoBehaviour
{
	[System.NonSerialized] public static int MaxMonsters;
}
