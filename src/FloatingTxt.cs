/*
 * Draws a localized label at this object's horizontal screen position, but only while its renderer
 * is visible to a camera. Update projects the world position each frame. The OnBecameVisible and
 * OnBecameInvisible callbacks toggle whether OnGUI draws.
 */
using System;
using UnityEngine;


#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618

[Serializable]
public class FloatingTxt : MonoBehaviour
{
	public string FloatingTextENG = String.Empty;
	public string FloatingTextRUS = String.Empty;
	private GameObject Point;
	private Transform PointT;
	private Vector3 ScreenPos;
	private Rect OnScreen;
	private bool OnLook;
	private Camera MainCam;

	[NonSerialized] public static string FlT = "_";


	public virtual void Start()
	{
		Point = gameObject;
		PointT = Point.transform;
		MainCam = Camera.main;
	}
	
	
	public virtual void Update()
	{
		// Only the x of the projection is used; the label's y is fixed at half the screen height.
		ScreenPos = MainCam.WorldToScreenPoint(PointT.position);
		OnScreen = new Rect(ScreenPos.x, Screen.height * 0.5f, Screen.width * 0.3f, Screen.height * 0.1f);
	}
	
	
	public virtual void OnGUI()
	{
		if (OnLook == true)
		{
			// A language value other than 0 or 1 draws no label.
			if (GameStat.Lang == 0)
			{
				GUI.Label(OnScreen, FloatingTextENG, UMStats.SWLO);
			}
			
			if (GameStat.Lang == 1)
			{
				GUI.Label(OnScreen, FloatingTextRUS, UMStats.SWLO);
			}
		}
	}
	
	
	/// <summary>
	/// Unity sends this only when a Renderer sits on the same object, so without one the label
	/// never shows.
	/// </summary>
	public virtual void OnBecameVisible()
	{
		OnLook = true;
	}
	
	
	public virtual void OnBecameInvisible()
	{
		OnLook = false;
	}
	
	
	public virtual void Main()
	{
	}
}
