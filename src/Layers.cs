using UnityEngine;

/// <summary>
/// Layer masks for the scripts' rays.
/// </summary>
[System.Serializable]
public class Layers : MonoBehaviour
{
	/// <summary>
	/// The enemy platforms' ray at the cannon and its targets: every layer.
	/// </summary>
	[System.NonSerialized] public static int CBTarg = ~0;
}
