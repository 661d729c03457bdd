/*
 * Runs the in-level HUD and flow of a Unity cannon game, keyed on the shared GameStat.MenState
 * value: 30/31 is a briefing and shop screen, 10/11 is play, and 20 is the end screen. Start reads
 * saved ammo and points from PlayerPrefs, sizes buttons and fonts from the screen size, and fills
 * the text for the chosen language. Update turns raw touches into cannon rotation and shots. OnGUI
 * draws each state's buttons, checks each level's win counters, moves the game to the end screen,
 * and saves score, ammo and best-per-level results once per end screen. Level IDs come from
 * GameStat.mainQuest[0], and Val.NextLevel is called with the ID of the level to load.
 */
using System;

[System.Serializable]


public class IGI:UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Scene object that carries the CannonRotate, CannonShooting and PlayerHP components this
	/// class reads and drives every frame.
	/// </summary>
	public UnityEngine.GameObject Player;
	
	private UnityEngine.Transform PlayerT;
	
	/// <summary>
	/// Starts false and becomes true on the first touch seen in Update; the on-screen Bang button
	/// is only drawn after that.
	/// </summary>
	private System.Boolean SetTsOn;
	
	/// <summary>
	/// One-shot guard for the end screen. OnGUI can run several times per frame, so without it the
	/// level score would be added to GameStat.points on every pass. Start resets it.
	/// </summary>
	private System.Boolean scoreCouted;
	
	/// <summary>
	/// Second one-shot guard for the end screen, covering the bomb save, the per-level best score
	/// and the star display. Start resets it.
	/// </summary>
	private System.Boolean HiSkSaved;
	
	private UnityEngine.Vector2 touchPosition;
	
	/// <summary>
	/// Touch areas for rotating the cannon up and down, in GUI coordinates with the origin at the
	/// top-left; built in Start from the screen size.
	/// </summary>
	private UnityEngine.Rect ButUp;
	
	private UnityEngine.Rect ButDo;
	
	private UnityEngine.Rect EndLevel;
	
	private UnityEngine.Rect EndLevelAndr;
	
	private UnityEngine.Rect EndLevelWP;
	
	/// <summary>
	/// Static so other code can reach the shoot area; Update tests touches against it and OnGUI
	/// draws the Bang button in the same rect.
	/// </summary>
	[System.NonSerialized]
	public static UnityEngine.Rect BangR;
	
	public UnityEngine.GUIStyle yadro;
	
	public UnityEngine.GUIStyle bomb;
	
	public UnityEngine.GUIStyle powder;
	
	/// <summary>
	/// Base size unit: 15% of screen width, truncated to an int. Most HUD buttons are multiples or
	/// fractions of it.
	/// </summary>
	private System.Int32 yadroSize;
	
	public UnityEngine.Texture2D arrow_up;
	
	public UnityEngine.Texture2D arrow_do;
	
	public UnityEngine.GUIStyle clean;
	
	public UnityEngine.GUIStyle clean_1;
	
	public UnityEngine.GUIStyle board;
	
	public UnityEngine.GUIStyle targ;

	public UnityEngine.GUIStyle TMode;
	
	public UnityEngine.GameObject HeartButton;
	
	private UnityEngine.GameObject HeartB;
	
	/// <summary>
	/// Holds 20 slots from the constructor; only element 0 is used here, and it receives a
	/// "Refresh" message every frame.
	/// </summary>
	public UnityEngine.GameObject[] Interface3D;
	
	public UnityEngine.Camera camera1;
	
	public UnityEngine.Camera camera2;
	
	public UnityEngine.Camera camera3;
	
	/// <summary>
	/// Bomb count loaded from PlayerPrefs in Start, raised by shop purchases, lowered when a super
	/// shot is armed, and written back on the end screen.
	/// </summary>
	[System.NonSerialized]
	public static System.Int32 allBombs;
	
	/// <summary>
	/// Index 1..20 into Val.LvlScore and Stat.MaxStars for the current level, set on the end screen
	/// from the level ID.
	/// </summary>
	[System.NonSerialized]
	public static System.Int32 LevelSlot;
	
	/// <summary>
	/// Win flag. Once it is set during play, the next OnGUI pass switches to the end screen, and
	/// the end screen offers the next level only while it is true.
	/// </summary>
	[System.NonSerialized]
	public static System.Boolean objHit;
	
	/// <summary>
	/// Hit counter for levels won by hitting several objects; OnGUI compares it against each
	/// level's count. Start resets it to 0.
	/// </summary>
	[System.NonSerialized]
	public static System.Int32 cObjHit;
	
	/// <summary>
	/// Current objective text shown on the briefing screen, set by ShowMessege from a message ID.
	/// </summary>
	[System.NonSerialized]
	public static System.String textM = string.Empty;
	
	[System.NonSerialized]
	public static System.String HelpMess = string.Empty;
	
	[System.NonSerialized]
	public static System.String Score = string.Empty;
	
	[System.NonSerialized]
	public static System.String Repl = string.Empty;
	
	[System.NonSerialized]
	public static System.String NextL = string.Empty;
	
	[System.NonSerialized]
	public static System.String pts = string.Empty;
	
	[System.NonSerialized]
	public static System.String Pass500 = string.Empty;
	
	[System.NonSerialized]
	public static System.String Play = string.Empty;
	
	[System.NonSerialized]
	public static System.String SecretL = string.Empty;
	
	[System.NonSerialized]
	public static System.String Ba = string.Empty;
	
	[System.NonSerialized]
	public static System.String Bang = string.Empty;
	
	[System.NonSerialized]
	public static System.String BuyB = string.Empty;
	
	[System.NonSerialized]
	public static System.String BuyP = string.Empty;
	
	[System.NonSerialized]
	public static System.String BKill = string.Empty;
	
	[System.NonSerialized]
	public static System.String TKill = string.Empty;

	[System.NonSerialized]
	public static System.String NextS = string.Empty;

	[System.NonSerialized]
	public static System.String Full = string.Empty;

	[System.NonSerialized]
	public static System.String FullA = string.Empty;

	/// <summary>
	/// Countdown of OnGUI calls, not frames. ShowMessege sets it to 600 for any real ID, and OnGUI
	/// lowers it by one per call until it reaches 0.
	/// </summary>
	[System.NonSerialized]
	public static System.Int32 textT;
	
	private System.String TransitText;
	
	/// <summary>
	/// Slots 0..3 hold the end-screen texts: sinking, out of cannonballs, level cleared and boss
	/// defeated.
	/// </summary>
	private System.String[] TextsS;
	
	[System.NonSerialized]
	public static System.Int32 ButtonH;
	
	public UnityEngine.GameObject Cannon;
	
	private UnityEngine.GameObject CannonWheels;
	
	/// <summary>
	/// The three star objects on the end screen. Only the first is always lit; the others depend on
	/// the score.
	/// </summary>
	[System.NonSerialized]
	public static UnityEngine.GameObject[] StarsPoints = new UnityEngine.GameObject[3];

	[System.NonSerialized]
	public static UnityEngine.GameObject ScoreStars;

	public UnityEngine.GameObject ScoreStarsObject;

	/// <summary>
	/// Allocates the 20-slot arrays before Unity deserializes inspector values into the instance.
	/// </summary>
	public IGI()
	{
		this.Interface3D = new UnityEngine.GameObject[20];
		this.TransitText = System.String.Empty;
		this.TextsS = new System.String[20];
	}
	
	#region Unity event functions
	
	/// <summary>
	/// Must run before Update and OnGUI, because it creates HeartB and the stars object and fills
	/// the rects and strings they use. It also zeroes the per-level counters so a replayed level
	/// starts clean.
	/// </summary>
	public virtual void Start()
	{
		UnityEngine.Debug.Log("Level ID:" + GameStat.mainQuest[0]);
		PlayerT = Player.transform;
		HeartB = UnityEngine.Object.Instantiate(HeartButton, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0f, 0f, 0f));
		ScoreStars = UnityEngine.Object.Instantiate(ScoreStarsObject, UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(0f, 0f, 0f));
		// GameObject.Find only returns active objects, so the stars are looked up before being
		// hidden; later code toggles them through these references.
		StarsPoints[0] = UnityEngine.GameObject.Find("StarOne");
		StarsPoints[1] = UnityEngine.GameObject.Find("StarTwo");
		StarsPoints[2] = UnityEngine.GameObject.Find("StarThree");
		StarsPoints[0].SetActive(false);
		StarsPoints[1].SetActive(false);
		StarsPoints[2].SetActive(false);
		HiSkSaved = false;
		// Example for 1920x1080: yadroSize = (int)(1920*0.15) = 288, ButtonH = (int)(1080*0.45) =
		// 486.
		yadroSize = ((System.Int32) (UnityEngine.Screen.width * 0.15f));
		ButtonH = ((System.Int32) (UnityEngine.Screen.height * 0.45f));
		// Replaces any Cannon set in the inspector with the scene object found by name.
		Cannon = UnityEngine.GameObject.Find("Na");
		Val.BalHit = 0;
		cObjHit = 0;
		Val.CurLvlScore = 0;
		scoreCouted = false;
		// For 1080 px height, each arrow is a 162 px square; ButUp starts at y 702 and ButDo at y
		// 918, so ButDo ends at the bottom edge.
		ButUp = new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.65f, UnityEngine.Screen.height * 0.15f, UnityEngine.Screen.height * 0.15f);
		ButDo = new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.85f, UnityEngine.Screen.height * 0.15f, UnityEngine.Screen.height * 0.15f);
		// With yadroSize 288 on 1920x1080, the shoot area is 144x144 at (1728, 432). The half size
		// uses integer division, so an odd yadroSize loses a pixel.
		BangR = new UnityEngine.Rect(UnityEngine.Screen.width * 0.9f, UnityEngine.Screen.height * 0.4f, this.yadroSize / 2, this.yadroSize / 2);
		// The end-screen button rects share y = 60% of height; EndLevelAndr and EndLevelWP are
		// half as wide as EndLevel.
		EndLevel = new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.6f, yadroSize * 4, yadroSize / 2);
		EndLevelAndr = new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.6f, yadroSize * 2, yadroSize / 2);
		EndLevelWP = new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.6f, yadroSize * 2, yadroSize / 2);

		// Font sizes scale with screen height; at 1080 px, 0.06 gives 64 and 0.07 gives 75 after
		// truncation.
		yadro.fontSize = ((System.Int32) (UnityEngine.Screen.height * 0.06f));
		board.fontSize = ((System.Int32) (UnityEngine.Screen.height * 0.05f));
		bomb.fontSize = ((System.Int32) (UnityEngine.Screen.height * 0.06f));
		powder.fontSize = ((System.Int32) (UnityEngine.Screen.height * 0.06f));
		clean.fontSize = ((System.Int32) (UnityEngine.Screen.height * 0.07f));
		clean_1.fontSize = ((System.Int32) (UnityEngine.Screen.height * 0.07f));
		objHit = false;
		MessN = 0;
		// Saved values are stored as floats and truncated to int here; a missing key reads as 0.
		allBombs = ((System.Int32) UnityEngine.PlayerPrefs.GetFloat("allBombs"));
		Val.allPowder = ((System.Int32) UnityEngine.PlayerPrefs.GetFloat("allPowder"));
		GameStat.points = ((System.Int32) UnityEngine.PlayerPrefs.GetFloat("currentScore"));
		cObjHit = 0;

		// Language 0 fills the shared static strings and the TextsS slots in English. Any other
		// Lang value except 1 leaves them as they were.
		if (GameStat.Lang == 0) {
			TextsS[0] = "We go to the bottom!";
			TextsS[1] = "It was last cannonball!";
			Repl = "Replay";
			SecretL = "Defend levels";
			TextsS[2] = "Level cleared!";
			Score = "Your score:";
			Play = "Play";
			NextL = "Next level";
			pts = "pts.";
			Pass500 = "Pass to next Level (500 pts.)";
			Ba = "Back";
			Bang = "Bang!";
			BuyB = "Buy a bomb(100 pts)";
			BuyP = "Buy a powder charge(100 pts)";
			BKill = "Balloons killed:";
			TKill = "Targets hitted:";
			NextS = "Next stage";
			Full = "Watch video to unlock next level.";
			FullA = "Buy the full version";
			TextsS[3] = "Boss defeated!";
			HelpMess = "Use the joystick on the right side of the screen to rotate your cannon. 'Bang!' " +
				"button is for shooting (tap here to continue).";
			
		}
		
		
		
		// Language 1 fills the same slots with Russian text.
		if (GameStat.Lang == 1) {
			TextsS[0] = "Идем на дно!";
			TextsS[1] = "Это было последне ядро!";
			Repl = "Заново";
			Play = "Играть";
			Full = "Смотрите видео что бы открыть след. уровень.";
			TextsS[2] = "Уровень пройден!";
			Score = "Заработано очков:";
			SecretL = "Защитные уровни";
			NextL = "Следующий уровень";
			pts = "очк.";
			Pass500 = "Билет в след. уровень (500 очк.)";
			Ba = "Назад";
			Bang = "Бух!";
			BuyB = "Купить бомбу(100 очк)";
			BuyP = "Купить пороховой заряд(100 очк)";
			BKill = "Шаров сбито:";
			TKill = "Целей поражено:";
			NextS = "Следующая часть";
			FullA = "Загрузите полную версию";
			TextsS[3] = "Босс побежден!";
			HelpMess = "Используйте джойстик в правой части экрана для поворота пушки. Кнопка 'Бух!' " +
				"для стрельбы (коснитесь тут что бы продолжить).";
		}
	}
	
	
	/// <summary>
	/// Handles raw touch input each frame, apart from the GUI buttons in OnGUI.
	/// </summary>
	public virtual void  Update()
	{
		Interface3D[0].SendMessage("Refresh", Val.CurLvlScore + "/" + Val.CurLvlScore);

		// The wheel object is looked up the first time Update sees the field as null. When
		// Val.BaseR is 1 it is hidden right after being found.
		if (CannonWheels == null)
		{
			CannonWheels = UnityEngine.GameObject.Find("Wheel");
			if (Val.BaseR == 1)
				CannonWheels.SetActive(false);
		}
		
		if (UnityEngine.Input.touchCount > 0)
		{
			// Each active touch is tested against all three areas, so one finger can rotate and a
			// second can shoot in the same frame.
			for (System.Int32 i = 0; i < UnityEngine.Input.touchCount; i++)
			{
				if (!SetTsOn)
					SetTsOn = true;

				touchPosition = UnityEngine.Input.GetTouch(i).position;
				// Touch positions have their origin at the bottom-left, while GUI rects use the
				// top-left. Example: height 1080 and touch y 100 becomes 980, which falls in
				// ButDo.
				touchPosition.y = UnityEngine.Screen.height - touchPosition.y;
				
				// 5 and 6 are the movement codes passed to CannonRotate.GetMovement for the up and
				// down areas.
				if (ButUp.Contains(touchPosition))
					((CannonRotate) Player.GetComponent(typeof(CannonRotate))).GetMovement(5);
				
				if (ButDo.Contains(touchPosition))
					((CannonRotate) Player.GetComponent(typeof(CannonRotate))).GetMovement(6);
				
				// Shooting is sent as a "Shoot" message to the Player object, not as a direct
				// call.
				if (BangR.Contains(touchPosition))
					Player.SendMessage("Shoot");
			}
		}
	}
	
	/// <summary>
	/// Called by Unity one or more times per frame. It draws only the controls for the current
	/// MenState, and it also runs the level win checks and the state changes, so its branches are
	/// ordered on purpose.
	/// </summary>
	public virtual void  OnGUI()
	{
		// Counts the message timer down. With -1, ShowMessege keeps the timer and textM as they
		// are.
		if (textT != 0)
		{
			textT--;
			ShowMessege(-1);	
		}
		// Briefing and shop screen: the objective shows at the top, camera2 replaces camera1, and
		// points can buy ammo. ShowMessege here restarts textT at 600 on every call.
		if (GameStat.MenState == 30 || GameStat.MenState == 31) {
			ShowMessege(GameStat.mainQuest[0]);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.02f, this.yadroSize * 4, this.yadroSize), textM + string.Empty, board)) {

			}
			if (camera2 != null) camera2.enabled = true;
			if (camera1 != null) camera1.enabled = false;
			if (Val.EnfC == 1)
			{
				// With at least 100 points the buy button is drawn in clean_1 and a click trades
				// 100 points for one powder charge. Otherwise it is drawn in clean and does
				// nothing. Powder is only offered when Val.EnfC is 1.
				if (GameStat.points >= 100)
				{
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.5f, UnityEngine.Screen.width * 0.6f, yadroSize / 2), BuyP + string.Empty, clean_1)) {
						Val.allPowder++;
						GameStat.points -= 100;
					}
				}
				else if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.5f, UnityEngine.Screen.width * 0.6f, yadroSize / 2), BuyP + string.Empty, clean))
					{
					}

				// The RepeatButton only displays the current powder count; its result is not used.
				if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(UnityEngine.Screen.width * 0.07f, UnityEngine.Screen.height * 0.5f, UnityEngine.Screen.width * 0.08f, UnityEngine.Screen.height * 0.13f), Val.allPowder + string.Empty, powder))
				{
				}
			}

			// Same rule for bombs: 100 points per bomb, and the points are checked again on every
			// pass, so spending stops at under 100.
			if (GameStat.points >= 100) {
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * 0.6f, yadroSize / 2), BuyB + string.Empty, clean_1)) {
					allBombs++;
					GameStat.points -= 100;
				}
			}
			else
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * 0.6f, yadroSize / 2), BuyB + string.Empty, clean))
				{
				}
			if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(UnityEngine.Screen.width * 0.07f, UnityEngine.Screen.height * 0.3f, UnityEngine.Screen.width * 0.08f, UnityEngine.Screen.height * 0.15f), allBombs + string.Empty, bomb)) {

			}
		}

		// Play moves state 30 into normal play (10) and state 31 into play state 11.
		if (GameStat.MenState == 30) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.7f, yadroSize * 4, yadroSize / 2), Play + string.Empty, clean_1)) GameStat.MenState = 10;
		}
		
		if (GameStat.MenState == 31)
		{
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.7f, yadroSize * 4, yadroSize / 2), Play + string.Empty, clean_1))
			{
				GameStat.MenState = 11;
				// For levels 104, 105 and 107, pressing Play also sets the shared respawn flags
				// that other scripts read.
				if (GameStat.mainQuest[0] == 104)
					Respawn.resp = true;
				if (GameStat.mainQuest[0] == 105)
				{
					Respawn.resp = true;
					Respawn.resp_1 = true;
				}
				if (GameStat.mainQuest[0] == 107)
					SimpleRespawner.Respawn = true;
			}
			if (GameStat.mainQuest[0] == 108)
			{
				Respawn.resp = true;
				Respawn.resp_1 = true;
			}
		}
		
		// Normal play. The first pass switches from the briefing camera2 back to camera1; the
		// TMode button then swaps camera1 and camera3.
		if (GameStat.MenState == 10)
		{
			if (camera2 != null) {
				if (camera2.enabled == true) {
					camera2.enabled = false;
					camera1.enabled = true;
				}
			}
			
			if (camera1 != null) {
				if ((camera1.enabled == true) && (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.8f, Val.BBS, Val.BBS), string.Empty, TMode))) {
					camera1.enabled = false;
					camera3.enabled = true;
				}
			}
			if (camera3 != null) {
				if ((camera3.enabled == true) && (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.8f, Val.BBS, Val.BBS), string.Empty, TMode))) {
					camera3.enabled = false;
					camera1.enabled = true;
				}
			}

			// A bomb arms CannonShooting.SuperShoot and costs one bomb. It is only offered while
			// no super shot is pending, so holding the RepeatButton cannot spend more than one
			// bomb until SuperShoot clears. Levels 1000 and up, and equipped cannon 2, hide it.
			if ((Val.EqippedCann != 2) && (GameStat.mainQuest[0] < 1000) && (allBombs != 0) && (!((CannonShooting) Player.GetComponent(typeof(CannonShooting))).SuperShoot) && (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.2f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), Val.BombT, bomb)))
			{
				((CannonShooting) Player.GetComponent(typeof(CannonShooting))).SuperShoot = true;
				allBombs--;
			}

			// In levels 1000 and up, this slot shows the ammo left for the equipped cannon type
			// instead of the bomb button.
			if ((GameStat.mainQuest[0] > 999) && (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.2f, Val.BBS, Val.BBS), ((CannonShooting)(Player.GetComponent (typeof(CannonShooting)))).AmmoByTypes[Val.EqippedCann] + string.Empty, yadro)))
			{
			}

			// Back reloads the scene "men" at once, with none of the end-screen saves.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.01f, Val.BBS, Val.BBS), Ba + string.Empty, yadro))
				UnityEngine.Application.LoadLevel("men");
		}
		
		// End screen. The headline is level cleared when objHit is set, sinking when PlayerHP.d is
		// at or below 0, and out of cannonballs otherwise.
		if (GameStat.MenState == 20)
		{	
			AdConnector.ShowAd();
			
			if (objHit == true)
				TransitText = TextsS[2];
			else if (((PlayerHP) Player.GetComponent(typeof(PlayerHP))).d <= 0)
				TransitText = TextsS[0];
			else
				TransitText = TextsS[1];

			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.01f, yadroSize * 4, yadroSize / 2), TransitText + string.Empty, clean))
			{
			}
			

			// Replay reloads the same level ID.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.4f, yadroSize * 4, yadroSize / 2), Repl + string.Empty, clean_1))
				Val.NextLevel(GameStat.mainQuest[0]);

			// The Next button moves through a fixed chain, gated by objHit: 1 -> 10 -> 2 -> 20 ->
			// 3 -> 30 -> 4 -> 40 -> 5 -> 50. Example: winning level 2 shows NextS and loads 20.
			if ((objHit == true) && (GameStat.mainQuest[0] == 1) && (UnityEngine.GUI.Button(EndLevel, (NextS) + string.Empty, clean_1)))
					Val.NextLevel(10);
			
			if ((objHit == true) && (GameStat.mainQuest[0] == 10) && (UnityEngine.GUI.Button(EndLevel, (NextL) + string.Empty, clean_1)))
					Val.NextLevel(2);

			if ((objHit == true) && (GameStat.mainQuest[0] == 2) && (UnityEngine.GUI.Button(EndLevel, (NextS) + string.Empty, clean_1))) 
				Val.NextLevel(20);

			if ((objHit == true) && (GameStat.mainQuest[0] == 20) && (UnityEngine.GUI.Button(EndLevel, (NextL) + string.Empty, clean_1))) 
				Val.NextLevel(3);

			// When GameStat.TargPlatform is above 0, winning level 3 offers a link to Val.FullV
			// instead of loading level 30.
			if (GameStat.TargPlatform > 0) {
				if ((objHit == true) && (GameStat.mainQuest[0] == 3) && (UnityEngine.GUI.Button(EndLevel, (FullA) + string.Empty, clean_1))) 
					UnityEngine.Application.OpenURL(Val.FullV);
			} else {
				if ((objHit == true) && (GameStat.mainQuest[0] == 3) && (UnityEngine.GUI.Button(EndLevel, (NextS) + string.Empty, clean_1)))
					Val.NextLevel(30);
			}

			if ((cObjHit>3) && (GameStat.mainQuest[0] == 30) && (UnityEngine.GUI.Button(EndLevel, (NextL) + string.Empty, clean_1)))
				Val.NextLevel(4);

			if ((objHit == true) && (GameStat.mainQuest[0] == 4) && (UnityEngine.GUI.Button(EndLevel, (NextS) + string.Empty, clean_1))) 
				Val.NextLevel(40);

			if ((objHit == true) && (GameStat.mainQuest[0] == 40) && (UnityEngine.GUI.Button(EndLevel, (NextL) + string.Empty, clean_1))) 
				Val.NextLevel(5);
			
			if ((objHit == true) && (GameStat.mainQuest[0] == 5) && (UnityEngine.GUI.Button(EndLevel, (NextS) + string.Empty, clean_1))) 
				Val.NextLevel(50);

			// After winning level 50 with TargPlatform 0, Val.secretL1 is set to 1 on every pass
			// and the next chain starts at 102. Otherwise the full-version link shows.
			if ((GameStat.mainQuest[0] == 50) && (objHit == true)) {
				if (GameStat.TargPlatform == 0) {
					Val.secretL1 = 1;
					if (UnityEngine.GUI.Button(EndLevel, (SecretL) + string.Empty, clean_1))
						Val.NextLevel(102);
				}
				else {
					if (UnityEngine.GUI.Button(EndLevel, (FullA) + string.Empty, clean_1))
						UnityEngine.Application.OpenURL(Val.FullV);
				}
			}


			// Level 101 has no Next button here; it only shows the hit count.
			if ((GameStat.mainQuest[0] == 101) && (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.01f, yadroSize * 4, yadroSize / 2), TKill + Val.BalHit, clean)))
			{
				
			}


			// The second chain goes 102 -> 103 -> 104 -> 105 -> 107 -> 106 -> 1000. Each step
			// shows Val.BalHit and unlocks once the count is past the level's threshold, e.g. more
			// than 9 for 102.
			if (GameStat.mainQuest[0] == 102) {
				if ((UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.01f, yadroSize * 4, yadroSize / 2), BKill + Val.BalHit, clean)))
				{
					
				}
				if ((Val.BalHit > 9) && (UnityEngine.GUI.Button(EndLevel, NextL + string.Empty, clean_1)))
					Val.NextLevel(103);
			}

			if ((GameStat.mainQuest[0] == 107) && (Val.BalHit == 5) && (UnityEngine.GUI.Button(EndLevel, NextL + string.Empty, clean_1)))
				Val.NextLevel(106);

			if (GameStat.mainQuest[0] == 103) {
				if ((UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.01f, yadroSize * 4, yadroSize / 2), BKill + Val.BalHit, clean)))
				{
					
				}
				if ((Val.BalHit > 14) && (UnityEngine.GUI.Button(EndLevel, NextL + string.Empty, clean_1)))
					Val.NextLevel(104);
			}

			if (GameStat.mainQuest[0] == 104) {
				if ((UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.01f, yadroSize * 4, yadroSize / 2), BKill + Val.BalHit, clean)))
				{
					
				}
				if ((Val.BalHit > 14) && (UnityEngine.GUI.Button(EndLevel, NextL + string.Empty, clean_1)))
					Val.NextLevel(105);
			}

			if ((GameStat.mainQuest[0] == 105) && (Val.BalHit > 9)) {
				if ((UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.01f, yadroSize * 4, yadroSize / 2), TextsS[2] + string.Empty, clean)))
				{
					
				}
				if (UnityEngine.GUI.Button(EndLevel, NextL + string.Empty, clean_1))
					Val.NextLevel(107);
			}


			// Level 106 is won at 3 hits, and its Next button uses the boss-defeated text.
			if ((GameStat.mainQuest[0] == 106) && (Val.BalHit > 2)) {
				if ((UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.01f, yadroSize * 4, yadroSize / 2), TextsS[2] + string.Empty, clean)))
				{
					
				}
				if (UnityEngine.GUI.Button(EndLevel, TextsS[3] + string.Empty, clean_1))
					Val.NextLevel(1000);
			}

			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.4f, yadroSize * 4, yadroSize / 2), Repl + string.Empty, clean_1))
				Val.NextLevel(GameStat.mainQuest[0]);
		}
		
		if (GameStat.MenState == 11) {
			if (camera2.enabled == true) {
				camera2.enabled = false;
				camera1.enabled = true;
			}

			if ((camera1.enabled == true) && (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.55f, UnityEngine.Screen.height * 0.8f, Val.BBS, Val.BBS), string.Empty, TMode))) {
				camera1.enabled = false;
				camera3.enabled = true;
			}
			if ((camera3.enabled == true) && (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.55f, UnityEngine.Screen.height * 0.8f, Val.BBS, Val.BBS), string.Empty, TMode))) {
				camera3.enabled = false;
				camera1.enabled = true;
			}

			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.2f, Val.BBS, Val.BBS), ((CannonShooting)(Player.GetComponent (typeof(CannonShooting)))).AmmoByTypes[Val.EqippedCann] + string.Empty, yadro))
			{
			}
			
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.01f, Val.BBS, Val.BBS), Ba + string.Empty, yadro))
				UnityEngine.Application.LoadLevel("men");
		}
		
		// In levels 2, 3 and 4, the scene object named "Target" is destroyed unless Val.secretL
		// has reached 1, 2 or 3 respectively. This is checked on every OnGUI call.
		if ((GameStat.mainQuest[0] == 2) && (Val.secretL == 0))
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Target"));

		if ((GameStat.mainQuest[0] == 3) && (Val.secretL < 2))
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Target"));
		
		if ((GameStat.mainQuest[0] == 4) && (Val.secretL < 3))
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Target"));

		// Count-based wins jump straight to the end screen from any state. The counts are 10 for
		// 102 and 105, 15 for 103 and 104, 20 for 1000, 1001, 107 and 108, 3 for 106, and 5 for
		// 107. Level 107 passes 5 before 20, so 5 is the one that ends it.
		if ((GameStat.mainQuest[0] == 102) || (GameStat.mainQuest[0] == 105)) {
			if (Val.BalHit == 10) {
				GameStat.MenState = 20;
				objHit = true;
			}
		}

		if ((GameStat.mainQuest[0] == 103) || (GameStat.mainQuest[0] == 104)) {
			if (Val.BalHit == 15) {
				GameStat.MenState = 20;
				objHit = true;
			}
		}

		if ((GameStat.mainQuest[0] == 1000) || (GameStat.mainQuest[0] == 1001) || (GameStat.mainQuest[0] == 107) || (GameStat.mainQuest[0] == 108)) {
			if (Val.BalHit == 20) {
				GameStat.MenState = 20;
				objHit = true;
			}
		}

		if ((GameStat.mainQuest[0] == 106) && (Val.BalHit == 3)) {
			GameStat.MenState = 20;
			objHit = true;
		}

		if ((GameStat.mainQuest[0] == 107) && (Val.BalHit == 5)) {
			GameStat.MenState = 20;
			objHit = true;
		}
		
		// Hit-count wins only set objHit. The in-play block below then moves to state 20. Example:
		// level 40 needs cObjHit equal to exactly 2.
		if ((GameStat.mainQuest[0] == 20) && (cObjHit > 1))
			objHit = true;

		if ((GameStat.mainQuest[0] == 4) && (cObjHit > 2))
			objHit = true;
		if ((GameStat.mainQuest[0] == 40) && (cObjHit == 2))
			objHit = true;

		if ((GameStat.mainQuest[0] == 5) && (cObjHit == 2))
			objHit = true;
		if ((GameStat.mainQuest[0] == 50) && (cObjHit == 3))
			objHit = true;

		if ((GameStat.mainQuest[0] == 30) && (cObjHit == 4))
			objHit = true;
		
		// The in-play checks after the HUD go to the end screen on HP at or below zero, an
		// empty-ammo flag or a win.
		if ((GameStat.MenState == 10) || (GameStat.MenState == 11))
		{
			((UniButton) HeartB.GetComponent (typeof(UniButton))).ShowVal(((PlayerHP) Player.GetComponent (typeof(PlayerHP))).d + string.Empty, ((PlayerHP) Player.GetComponent (typeof(PlayerHP))).d + string.Empty);

			if (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(UnityEngine.Screen.width * 0.445f, UnityEngine.Screen.height * 0.49f, yadroSize / 4, yadroSize / 4), " ", targ))
			{
				
			}
			
			if (((PlayerHP) Player.GetComponent (typeof(PlayerHP))).d <= 0)
				GameStat.MenState = 20;
			
			if (((CannonShooting) Player.GetComponent (typeof(CannonShooting))).NoAmmoFlag == true)
				GameStat.MenState = 20;
			
			if (objHit == true)
				GameStat.MenState = 20;
			
			// Bang is drawn over BangR only for display; the shot itself comes from the touch
			// check in Update.
			if ((SetTsOn == true) && (UnityEngine.GUI.Button(BangR, Bang + string.Empty, yadro)))
			{
			}
			// The arrow textures are drawn over the touch areas only when Val.platform is 2.
			if (Val.platform == 2) {
				if ((GameStat.MenState == 10) || (GameStat.MenState == 11))
				{
					UnityEngine.GUI.DrawTexture(ButUp, arrow_up);
					UnityEngine.GUI.DrawTexture(ButDo, arrow_do);
				}
			}

			// Powder works like bombs: one charge arms PowerShoot, and the RepeatButton is hidden
			// while a power shot is pending, so a held press spends one charge.
			if ((Val.allPowder != 0) && (!((CannonShooting) Player.GetComponent (typeof(CannonShooting))).PowerShoot) && (UnityEngine.GUI.RepeatButton(new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.45f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.14f), string.Empty, powder)))
			{
				Val.allPowder--;
				((CannonShooting) Player.GetComponent (typeof(CannonShooting))).PowerShoot = true;
			}
		}
		
		// Second end-screen block. It runs after the in-play block, so on the call that switches
		// to state 20 the end screen and its saves already run.
		if (GameStat.MenState == 20)
		{
			// The battle chain is 1000 -> 1001 -> 108 -> 6. The stored battleLvl only moves
			// forward: it is written as 1, 2 or 3 only when Val.battleLvl holds the step just
			// before.
			if ((GameStat.mainQuest[0] == 1000) && (Val.BalHit > 19) && (UnityEngine.GUI.Button(EndLevel, NextL + string.Empty, clean_1))) {
				Val.NextLevel(1001);
				if (Val.battleLvl == 0)
					UnityEngine.PlayerPrefs.SetFloat("battleLvl", 1);
			}

			if ((GameStat.mainQuest[0] == 1001) && (Val.BalHit > 19) && (UnityEngine.GUI.Button(EndLevel, NextL + string.Empty, clean_1))) {
				Val.NextLevel(108);
				if (Val.battleLvl == 1)
					UnityEngine.PlayerPrefs.SetFloat("battleLvl", 2);
			}

			if ((GameStat.mainQuest[0] == 108) && (Val.BalHit > 19) && (UnityEngine.GUI.Button(EndLevel, Val.Soon + string.Empty, clean_1))) {
				Val.NextLevel(6);

				if (Val.battleLvl == 2)
					UnityEngine.PlayerPrefs.SetFloat("battleLvl", 3);
				
			}

			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.2f, yadroSize * 4, yadroSize / 2), Score + Val.CurLvlScore, clean))
			{
				
			}
			
			// Done once per end screen: the level score is added to points and points and powder
			// are saved. A second pass would add the same score again.
			if (scoreCouted == false)
			{
				scoreCouted = true;
				UnityEngine.PlayerPrefs.SetFloat("allPowder", Val.allPowder);
				GameStat.points += Val.CurLvlScore;
				UnityEngine.PlayerPrefs.SetFloat("currentScore", GameStat.points);							
			}

			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.01f, Val.BBS, Val.BBS), Ba + string.Empty, yadro))
				UnityEngine.Application.LoadLevel("men");
			
			// This runs once per end screen. It maps the level ID to a 1..20 slot index used for
			// LvlScore and MaxStars; an unlisted ID leaves LevelSlot at its last value.
			if (HiSkSaved == false)
			{
				// Bombs are saved once here; buying in the shop only changes the in-memory count
				// until an end screen is reached.
				HiSkSaved = true;
				UnityEngine.PlayerPrefs.SetFloat("allBombs", allBombs);
				
				if (GameStat.mainQuest[0] == 1)
					LevelSlot = 1;
				 
				if (GameStat.mainQuest[0] == 10)
					LevelSlot = 2;

				if (GameStat.mainQuest[0] == 2)
					LevelSlot = 3;

				if (GameStat.mainQuest[0] == 20)
					LevelSlot = 4;

				if (GameStat.mainQuest[0] == 3)
					LevelSlot = 5;

				if (GameStat.mainQuest[0] == 30)
					LevelSlot = 6;

				if (GameStat.mainQuest[0] == 4)
					LevelSlot = 7;

				if (GameStat.mainQuest[0] == 40)
					LevelSlot = 8;

				if (GameStat.mainQuest[0] == 5)
					LevelSlot = 9;

				if (GameStat.mainQuest[0] == 50)
					LevelSlot = 10;

				if (GameStat.mainQuest[0] == 101)
					LevelSlot = 11;

				if (GameStat.mainQuest[0] == 102)
					LevelSlot = 12;

				if (GameStat.mainQuest[0] == 103)
					LevelSlot = 13;

				if (GameStat.mainQuest[0] == 104)
					LevelSlot = 14;

				if (GameStat.mainQuest[0] == 105)
					LevelSlot = 15;

				if (GameStat.mainQuest[0] == 107)
					LevelSlot = 16;

				if (GameStat.mainQuest[0] == 106)
					LevelSlot = 17;

				if (GameStat.mainQuest[0] == 1000)
					LevelSlot = 18;

				if (GameStat.mainQuest[0] == 1001)
					LevelSlot = 19;

				if (GameStat.mainQuest[0] == 108)
					LevelSlot = 20;

				//Score update
				if (Val.CurLvlScore > Val.LvlScore[LevelSlot]) {
					// Only a higher score replaces the best for the slot. It is stored under
					// "LvlScore_" plus the slot number, e.g. "LvlScore_5" for level 3.
					Val.LvlScore[LevelSlot] = Val.CurLvlScore;
					UnityEngine.PlayerPrefs.SetFloat("LvlScore_" + LevelSlot, Val.LvlScore[LevelSlot]);
				}

				// One star is always shown. Two stars need a score above half of Stat.MaxStars for
				// the slot, and three need a score above the full value. Example: MaxStars 300 and
				// score 200 gives 200 > 150 but not > 300, so two stars.
				StarsPoints[0].SetActive(true);
				if (Val.CurLvlScore > Stat.MaxStars[LevelSlot]/2)
					StarsPoints[1].SetActive(true);
				else
					StarsPoints[1].SetActive(false);

				if (Val.CurLvlScore > Stat.MaxStars[LevelSlot])
					StarsPoints[2].SetActive(true);
				else
					StarsPoints[2].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Sets textM from a message ID for the current language and restarts the textT countdown at
	/// 600 for any ID but -1. An ID with no matching text still restarts the timer but leaves textM
	/// unchanged. Level IDs and separate event IDs such as 131 or 10003 share one ID space.
	/// </summary>
	public virtual void ShowMessege(System.Int32 TextID)
	{
		if (TextID != -1)
			textT = 600;

		if (GameStat.Lang == 0) {
			// Levels 1, 10 and 3 share the same objective text.
			if ((TextID == 1) || (TextID == 10) || (TextID == 3))
				textM = "Drop that chest into water!";

			if (TextID == 106)
				textM = "Angry Kusar must be defeated!";

			if (TextID == 2)
				textM = "The chest is lost?";
			
			if (TextID == 20)
				textM = "Shoot the crystals.";

			if (TextID == 30)
				textM = "Drop 4 crates.";
			
			if (TextID == 4)
				textM = "Hit three barrels.";
			
			if (TextID == 40)
				textM = "There are two chests...";

			if (TextID == 5)
				textM = "Hit two targets.";
			
			if (TextID == 50)
				textM = "And now there are three targets.";

			if (TextID == 10001)
				textM = "Secret target!";
			
			if (TextID == 11)
				textM = "Secret level opened!";


			if (TextID == 101)
				textM = "Hit the targets!";

			if (TextID == 10003)
				textM = "Chest is damaged!";

			if (TextID == 107)
				textM = "Destroy 5 crystals to destroy balloon factory!";

			if (TextID == 102)
				textM = "Protect the Chest!";

			if (TextID == 103)
				textM = "They attacing you!";

			if (TextID == 131)
				textM = "Cannon is damaged!";

			if (TextID == 135)
				textM = "Next level unlocked! (Click here to continue)";

			if (TextID == 104)
				textM = "Protect our boats!";

			if (TextID == 141)
				textM = "Boat is destroyed!";

			if (TextID == 105)
				textM = "Destroy 10 transport platforms and protect yourself against balloons.";

			if ((TextID == 1000) || (TextID == 1001) || (TextID == 108))
				textM = "Destroy 20 battle platforms.";
		}

		// The Russian branch covers the same IDs with matching texts.
		if (GameStat.Lang == 1) {
			if ((TextID == 1) || (TextID == 10) || (TextID == 3))
				textM = "Сбейте сундук в воду!";
			
			if (TextID == 106)
				textM = "Злобный Кусар должен быть побежден!";
			
			if (TextID == 2)
				textM = "Сундук пропал?";
			
			if (TextID == 20)
				textM = "Стреляйте в кристаллы.";
			
			if (TextID == 30)
				textM = "Сбросьте в воду четыре ящика.";
			
			if (TextID == 4)
				textM = "Попадите по трем бочкам.";
			
			if (TextID == 40)
				textM = "Есть два сундука...";
			
			if (TextID == 5)
				textM = "Попадите в две цели.";
			
			if (TextID == 50)
				textM = "Теперь цели три.";
			
			if (TextID == 10001)
				textM = "Секретная цель!";
			
			if (TextID == 11)
				textM = "Секретный уровень!";
			
			
			if (TextID == 101)
				textM = "Стреляйте в цели!";
			
			if (TextID == 10003)
				textM = "Сундук поврежден!";

			if (TextID == 107)
				textM = "Уничтожте 5 кристаллов что бы уничтожить завод шаров!";

			if (TextID == 102)
				textM = "Защищайте сундук!";
 			
			if (TextID == 103)
				textM = "Они нападают на вас!";
			
			if (TextID == 131)
				textM = "Пушка повреждена!";
			
			if (TextID == 135)
				textM = "Следующий уровень открыт! (Нажмите тут что бы продолжить)";
			
			if (TextID == 104)
				textM = "Защищайте наши лодки!";
			
			if (TextID == 141)
				textM = "Лодка уничтожена!";
			
			if (TextID == 105)
				textM = "Уничтожте 10 транспортных платформ и защити себя от шаров.";
			
			if ((TextID == 1000) || (TextID == 1001) || (TextID == 108))
				textM = "Уничтожь 20 боевых платформ.";
		}
	}
	/// <summary>
	/// Reset to 0 in Start; it is not otherwise read or written in this class.
	/// </summary>
	[System.NonSerialized]
	public static System.Int32 MessN;
	#endregion
}
