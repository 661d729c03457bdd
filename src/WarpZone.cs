using UnityEngine;

/// <summary>
/// A warp zone on an object tagged "WarpZone": remembers its door for the next scene's Connector,
/// keeps the followers and loads its scene.
/// </summary>
[System.Serializable]
public class WarpZone : MonoBehaviour
{
	public int DoorID;
	public string SceneToLoad = string.Empty;

	public virtual void LoadLevel()
	{
		UMStats.UsedWarpDoor = DoorID;
		Connector.NextLevel();
		Application.LoadLevel(SceneToLoad);
	}
}
