using UnityEngine;

/// <summary>
/// A waypoint of a monster's route, on an object tagged "AdvansedWaypoint".
/// </summary>
[System.Serializable]
public class AdvansedWaypoint : MonoBehaviour
{
	public bool EscapePoint;
	/// <summary>
	/// Where a monster goes from here; at the end of the route it stays.
	/// </summary>
	public GameObject NextWaypoint;

	public void WID(GameObject MonsterO)
	{
		MonsterO.GetComponent<Monster>().FindNextWaypoint(NextWaypoint != null ? NextWaypoint : gameObject);
	}
}
