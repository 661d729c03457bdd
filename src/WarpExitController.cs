using UnityEngine;

/// <summary>
/// An exit point of a warp door; the player who came through door DoorID starts here.
/// </summary>
[System.Serializable]
public class WarpExitController : MonoBehaviour
{
	public int DoorID;

	public static void PlacePlayer(int Door, GameObject Player)
	{
		foreach (WarpExitController Exit in (WarpExitController[])FindObjectsOfType(typeof(WarpExitController)))
			if (Exit.DoorID == Door)
			{
				Player.transform.position = Exit.transform.position;
				Player.transform.rotation = Exit.transform.rotation;
			}
	}
}
