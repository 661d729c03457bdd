/*
 * Draws one purchasable upgrade entry in an immediate-mode GUI, in one of three layouts chosen by
 * UpgradeSystem, and buys levels of CoinsHandler.Item[UpgradeItemNo] with the resource
 * UsingResourseID. Start computes screen rectangles once from InsertPoint and Size as fractions of
 * the screen, and sets the price. OnGUI draws only while GameStat.MenState equals ShowOnMenState
 * and routes through UpgradeStats and BuyItems. After a purchase, or periodically with AutoCheck,
 * the price and level-gated objects are recomputed from the owned level; an optional prerequisite
 * checked by PrevCheck gates some layouts.
 */
using UnityEngine;

public class UniUpgrade : MonoBehaviour {
	public int UpgradeID = 0;
	/// <summary>
	/// Shared by all entries: the id whose detail screen is open, so opening one entry's screen
	/// replaces another's.
	/// </summary>
	static public int UpgradeIDS = 0;
	public Vector2 UpgrLvlAndMaxLvl;
	public int ShowOnMenState = 0;
	public int UpgradeItemNo = 0;
	public int UpgradeCost;
	public int UsingResourseID = 0;
	private int InternUpgradeCost = 0;
	public string[] UpgradeText = new string[2];
	static public GUIStyle EmtyGUI;
	public GUIStyle ButtonStyle;
	private Texture2D CoinPic;
	private Rect CoinsAfterPrise;
	public Texture2D Ramka;
	public Texture2D UpgradeButton;
	/// <summary>
	/// x is the prerequisite item index (-1 or less for none) and y the level it must reach.
	/// </summary>
	public Vector2 PreviousSkillAndLvl;
	private int PreviousCheck = -1;
	private bool ShowUpgrScr = false;
	public Vector2 InsertPoint;
	private Rect PlaceForThis;
	private Rect CostR;
	private Rect CostR1;
	private Rect ShowLvlR;
	public Texture2D UpgradeItemIcon;
	public Texture2D UpgradeEachLevel;
	public float Size = 0.1f;
	private int SelfCheck;
	public UpgradeSys UpgradeSystem;
	private Rect[] UpgradeQads = new Rect[5];
	private string[] DotEnText = new string[2];
	private string[] BuyText = new string[2];
	public GameObject[] ObjectsToShowOnLevel = new GameObject[100];
	private int ObjectsCounter = 0;
	public bool AutoCheck = false;
	private Color InitColor;
	static public string ZeroCutterReturn = "";
	public virtual void Start () {
		CheckUpgradeCost();
		CheckObjects();
		// Index 0 holds the English text and 1 the Russian, picked by GameStat.Lang.
		DotEnText[0] = "Not enough of ";
		DotEnText[1] = "Недостаточно ";
		BuyText[0] = "Buy";
		BuyText[1] = "Купить";
		ButtonStyle.fontSize = (int)(Screen.height*0.09f);
		InitColor = ButtonStyle.normal.textColor;
		EmtyGUI = Stat.EmptyGUI;
		CoinPic = CoinsHandler.ResourcesIconsS[UsingResourseID];
		// Width and height both use Screen.width * Size, so the icon stays square; for example,
		// Size 0.1 on a 1920-wide screen gives 192 by 192 pixels.
		PlaceForThis= new Rect(Screen.width * InsertPoint.x, Screen.height * InsertPoint.y,Screen.width * Size,Screen.width * Size);
		if(UpgradeSystem == UpgradeSys.Normal)ShowLvlR = new Rect(Screen.width * InsertPoint.x, Screen.height * (InsertPoint.y*1.05f),Screen.width * (Size/3),Screen.width * (Size/2.5f));
		if(UpgradeSystem == UpgradeSys.Simple) ShowLvlR = new Rect(Screen.width * (InsertPoint.x-0.01f), Screen.height * InsertPoint.y,Screen.width * Size*4.5f,Screen.width * Size);
		if(UpgradeSystem == UpgradeSys.ManyLevels){ButtonStyle.alignment = TextAnchor.MiddleLeft;ShowLvlR = new Rect(Screen.width * (InsertPoint.x-0.01f), Screen.height * InsertPoint.y,Screen.width * Size*4.5f,Screen.width * Size/2);ButtonStyle.fontSize = (int)(Screen.height*0.07f);}
		if(UpgradeSystem == UpgradeSys.Normal) CostR = new Rect(Screen.width * (InsertPoint.x*1.02f), Screen.height * (InsertPoint.y + Size*1.3f),Screen.width * Size,Screen.width * (Size/2.5f));
		if(UpgradeSystem == UpgradeSys.Simple) {CostR = new Rect(Screen.width * Size*3.9f, Screen.height * (InsertPoint.y + Size/3),Screen.width * Size/2,Screen.width * Size/2); CostR1 = new Rect(Screen.width * Size*3.4f, Screen.height * (InsertPoint.y + Size/3),Screen.width * Size/2,Screen.width * Size/2);
			UpgradeQads[0] = new Rect(Screen.width * (InsertPoint.x+Size), Screen.height * InsertPoint.y,Screen.width * Size/2,Screen.width * Size);
			UpgradeQads[1] = new Rect(Screen.width * (InsertPoint.x+Size*1.5f), Screen.height * InsertPoint.y,Screen.width * Size/2,Screen.width * Size);
			UpgradeQads[2] = new Rect(Screen.width * (InsertPoint.x+Size*2), Screen.height * InsertPoint.y,Screen.width * Size/2,Screen.width * Size);
		}
		if(UpgradeSystem == UpgradeSys.ManyLevels) {CostR1 = new Rect(Screen.width * (InsertPoint.x+0.35f), Screen.height * InsertPoint.y,Screen.width * Size/2,Screen.width * Size/2); CostR = new Rect(Screen.width * (InsertPoint.x+0.4f), Screen.height * InsertPoint.y,Screen.width * Size/2,Screen.width * Size/2);}
		if(UpgradeSystem == UpgradeSys.Normal)CoinsAfterPrise = new Rect(Screen.width * (InsertPoint.x + Size/1.8f), Screen.height * (InsertPoint.y + Size*1.3f),Screen.width * (Size/2.5f),Screen.width * (Size/2.5f));
		if(UpgradeSystem == UpgradeSys.Simple) CoinsAfterPrise = new Rect(Screen.width * Size*4.5f, Screen.height * (InsertPoint.y + Size/3),Screen.width * Size/2,Screen.width * Size/2);
	}
	
	public virtual void Update () {
		// Refreshes on the first frame, then counts SelfCheck down from 10, so it re-reads the
		// level once every 11 frames.
		if(AutoCheck == true)if(SelfCheck > 0)SelfCheck--; else {CoinsHandler.CheckItem(UpgradeItemNo); SelfCheck = 10;
			CheckUpgradeCost();CheckObjects();}
	}
	
	public virtual void OnGUI(){
		CheeckColor();
		if(ShowOnMenState == GameStat.MenState){
			if(UpgradeSystem == UpgradeSys.Normal){
			// Normal layout: an entry stands for one level, shown with its price when it is the
			// next level to buy (owned level + 1 equals x) and its prerequisite is met, and shown
			// as Max when x is the final level and already owned.
			if(CoinsHandler.Item[UpgradeItemNo]+1 == UpgrLvlAndMaxLvl.x){
				if(PreviousSkillAndLvl.x == -1 && UpgrLvlAndMaxLvl.x > CoinsHandler.Item[UpgradeItemNo])UpgradeStats(0);
				if(PrevCheck() == true) UpgradeStats(0);
				}
				if(CoinsHandler.Item[UpgradeItemNo] == UpgrLvlAndMaxLvl.x && UpgrLvlAndMaxLvl.x == UpgrLvlAndMaxLvl.y)UpgradeStats(1);
		}
			if(UpgradeSystem == UpgradeSys.Simple){
				UpgradeStats(2);
				// Shows Max once the owned level or this entry's level reaches the maximum in y;
				// otherwise shows the price, coin icon and buy button.
				if(CoinsHandler.Item[UpgradeItemNo] >= UpgrLvlAndMaxLvl.y || UpgrLvlAndMaxLvl.x >= UpgrLvlAndMaxLvl.y) GUI.Label(CostR1, "Max",ButtonStyle);
				else { GUI.Label(CostR1, ""+InternUpgradeCost,ButtonStyle);
					GUI.DrawTexture(CostR,CoinPic);
					GUI.DrawTexture(CoinsAfterPrise,UpgradeButton);
					if(GUI.Button(CoinsAfterPrise,"",EmtyGUI)) BuyItems();}
				if(UpgradeItemIcon != null) GUI.DrawTexture(PlaceForThis,UpgradeItemIcon);
				if(UpgradeEachLevel != null) {
					// Up to three level pips, one per owned level beyond 0.
					if(CoinsHandler.Item[UpgradeItemNo] > 0)GUI.DrawTexture(UpgradeQads[0],UpgradeEachLevel);
					if(CoinsHandler.Item[UpgradeItemNo] > 1)GUI.DrawTexture(UpgradeQads[1],UpgradeEachLevel);
					if(CoinsHandler.Item[UpgradeItemNo] > 2)GUI.DrawTexture(UpgradeQads[2],UpgradeEachLevel);
				}
				if(GUI.Button(ShowLvlR,"",EmtyGUI))UMMessageLine.ShowMsg(UpgradeText[GameStat.Lang]);
			}
			if(UpgradeSystem == UpgradeSys.ManyLevels)
				if(PrevCheck() == true && CoinsHandler.Item[UpgradeItemNo] < UpgrLvlAndMaxLvl.y)
				{UpgradeStats(2);
					GUI.Label(ShowLvlR, " "+UpgradeText[GameStat.Lang]+" "+CoinsHandler.Item[UpgradeItemNo]+"lvl",ButtonStyle);
					if(GUI.Button(ShowLvlR,"",EmtyGUI))BuyItems();
				}
		}
	}
	
	public virtual void UpgradeStats(int Mode) {
		if(UpgradeSystem == UpgradeSys.Simple) GUI.DrawTexture(PlaceForThis,Ramka);
		if(Mode == 0) {
			GUI.DrawTexture(ShowLvlR,Ramka);
			GUI.Label(ShowLvlR,""+UpgrLvlAndMaxLvl.x);}
		if(UpgradeItemIcon != null) GUI.DrawTexture(PlaceForThis,UpgradeItemIcon);
		if(Mode == 0){
			GUI.Label(CostR, ""+ZeroCutter(InternUpgradeCost));
			GUI.DrawTexture(CoinsAfterPrise,CoinPic);
			// Opens the shared upgrade screen for this entry; only the entry whose id is in
			// UpgradeIDS draws it.
			if(GUI.Button(PlaceForThis,"",EmtyGUI)){ShowUpgrScr = true; UpgradeIDS=UpgradeID;}
		}
		if(Mode == 1){
			GUI.Label(CostR, "Max"); ShowUpgrScr = false;}
		if(Mode == 2){
			GUI.DrawTexture(ShowLvlR,Ramka);
			GUI.DrawTexture(CostR,CoinPic);
			GUI.Label(CostR1, ""+ZeroCutter(InternUpgradeCost),ButtonStyle);}
		// Runs on every GUI pass while open, so the upgrade screen stays up until the entry
		// reaches Max, which closes it.
		if(ShowUpgrScr == true && UpgradeIDS == UpgradeID)CoinsHandler.UpgradeScr(UpgradeText[GameStat.Lang],InternUpgradeCost,Ramka,ButtonStyle,UpgradeItemNo,BuyText[GameStat.Lang],DotEnText[GameStat.Lang]);
	
	}
	public virtual void BuyItems() {
		// Buys only when the balance covers the price, then recomputes the price and objects from
		// the current level.
		if(InternUpgradeCost <= CoinsHandler.CoinsTotal[UsingResourseID]){
			CoinsHandler.BuyItem(UpgradeItemNo, InternUpgradeCost,UsingResourseID);
			CheckUpgradeCost();
			CheckObjects();
		}
	}
	/// <summary>
	/// Every layout ends with UpgradeCost times (owned level + 1), since the later assignments
	/// overwrite the first; for example, cost 50 at level 2 gives 150.
	/// </summary>
	public virtual void CheckUpgradeCost() {
		if(UpgradeSystem != UpgradeSys.Normal) InternUpgradeCost = UpgradeCost;
		if(UpgradeSystem != UpgradeSys.Simple) InternUpgradeCost = UpgradeCost*(CoinsHandler.Item[UpgradeItemNo]+1);
		if(UpgradeSystem != UpgradeSys.ManyLevels) InternUpgradeCost = UpgradeCost*(CoinsHandler.Item[UpgradeItemNo]+1);
	}
	public virtual void CheckObjects() {
		// Index i counts as level i: a non-null object is active only while the owned level is at
		// least i, so at level 2 indexes 0 to 2 show and the rest hide.
		ObjectsCounter = ObjectsToShowOnLevel.Length-1;
		while(ObjectsCounter != -1){
			if(ObjectsToShowOnLevel[ObjectsCounter] != null)
				if(CoinsHandler.Item[UpgradeItemNo] < ObjectsCounter) ObjectsToShowOnLevel[ObjectsCounter].SetActive(false);
			else ObjectsToShowOnLevel[ObjectsCounter].SetActive(true);
			ObjectsCounter--;
	}}
	public virtual void CheeckColor() {
		// Greys the shared button text whenever the price is unaffordable.
		if(CoinsHandler.CoinsTotal[UsingResourseID] < InternUpgradeCost)ButtonStyle.normal.textColor = Color.gray;
		else ButtonStyle.normal.textColor = InitColor;
	}
	public virtual bool PrevCheck() {
		PreviousCheck = -1;
		// PreviousCheck keeps the prerequisite's level read here, or -1 when there is none.
		return ((PreviousSkillAndLvl.x <= -1) ||  ((PreviousCheck = CoinsHandler.Item[(int)PreviousSkillAndLvl.x]) >= PreviousSkillAndLvl.y)) ? true : false; 
	}
	static public object ZeroCutter(int Val) {
		// Shortens values above 10000 by whole thousands: 25400 becomes 25k, while 10000 itself is
		// returned as a number.
		if(Val > 10000) {
			Val/=1000;
			ZeroCutterReturn = Val+"k";
			return ZeroCutterReturn;
		}
		return Val;
	}
	public virtual void Main () {}
}
