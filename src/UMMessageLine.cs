using UnityEngine;

/// <summary>
/// The message line on the object named "MessageLine": a line shown for a few seconds, a box closed
/// by a button, and a Yes/No box whose Yes can load a level.
/// </summary>
[System.Serializable]
public class UMMessageLine : MonoBehaviour
{
	[System.NonSerialized] public static string Message = string.Empty;
	[System.NonSerialized] public static float MessageTimer;
	[System.NonSerialized] public static string BoxText = string.Empty;
	/// <summary>
	/// 0 no box, 1 a message box, 2 a Yes/No box.
	/// </summary>
	[System.NonSerialized] public static int BoxMode;
	[System.NonSerialized] public static bool LevelLoad;
	[System.NonSerialized] public static string LevelLoadName = string.Empty;

	private Rect LineR;
	private Rect BoxR;
	private Rect FirstButtonR;
	private Rect SecondButtonR;

	public virtual void Start()
	{
		LineR = new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.6f, Screen.height * 0.1f);
		BoxR = new Rect(Screen.width * 0.2f, Screen.height * 0.25f, Screen.width * 0.6f, Screen.height * 0.3f);
		FirstButtonR = new Rect(Screen.width * 0.25f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f);
		SecondButtonR = new Rect(Screen.width * 0.55f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f);
	}

	public virtual void Update()
	{
		if (MessageTimer > 0) MessageTimer -= Time.deltaTime;
	}

	public virtual void OnGUI()
	{
		if (MessageTimer > 0) GUI.Label(LineR, Message, UMStats.SWLO);

		if (BoxMode != 0)
		{
			GUI.DrawTexture(BoxR, UMStats.RTe);
			GUI.Label(BoxR, BoxText, UMStats.SWLO);
		}

		if (BoxMode == 1)
			if (GUI.Button(FirstButtonR, UMLang.CloseT, UMStats.AMG)) BoxMode = 0;

		if (BoxMode == 2)
		{
			if (GUI.Button(FirstButtonR, UMLang.Yes, UMStats.AMG))
			{
				BoxMode = 0;
				if (LevelLoad == true) Application.LoadLevel(LevelLoadName);
				LevelLoad = false;
			}
			if (GUI.Button(SecondButtonR, UMLang.No, UMStats.AMG))
			{
				BoxMode = 0;
				LevelLoad = false;
			}
		}
	}

	public static void ShowMsg(string Text)
	{
		Message = Text;
		MessageTimer = 3;
	}

	public static void ShowMsgBox(string Text)
	{
		BoxText = Text;
		BoxMode = 1;
	}

	public static void ShowOptBox(string Text)
	{
		BoxText = Text;
		BoxMode = 2;
	}
}
