using UnityEngine;

/// <summary>
/// Draws the talk sign over a world point for a few frames after each ShowSign.
/// </summary>
[System.Serializable]
public class SignsController : MonoBehaviour
{
	public Texture2D TalkSign;
	[System.NonSerialized] public static Texture2D TalkSignS;
	[System.NonSerialized] public static Vector3 SignPlace;
	[System.NonSerialized] public static int SignTimer;

	public virtual void Awake()
	{
		TalkSignS = TalkSign;
	}

	public virtual void Update()
	{
		if (SignTimer > 0) SignTimer--;
	}

	public virtual void OnGUI()
	{
		if (SignTimer > 0 && Camera.main != null)
		{
			// Screen points count from the bottom, GUI rects from the top.
			Vector3 OnScreen = Camera.main.WorldToScreenPoint(SignPlace);
			if (OnScreen.z > 0) GUI.DrawTexture(new Rect(OnScreen.x - Screen.height * 0.05f, Screen.height - OnScreen.y - Screen.height * 0.1f, Screen.height * 0.1f, Screen.height * 0.1f), TalkSignS);
		}
	}

	public static void ShowSign(Vector3 Where)
	{
		SignPlace = Where;
		SignTimer = 10;
	}
}
