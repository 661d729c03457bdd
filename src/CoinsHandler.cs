/*
 * Keeps the player's currency balances, item counts and per-level best scores in static arrays
 * backed by PlayerPrefs, and draws the balance panel. Awake loads every persisted value and copies
 * the inspector's icons and message texts into statics, Start computes the static screen
 * rectangles once from the screen size, and OnGUI draws balances through ShowVal according to Mode
 * and GameStat.MenState. The static methods can be called from other scripts, but UpgradeScr and
 * the failure branch of BuyItem read statics that an instance's Awake and Start fill, so those
 * must have run first.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;

[Serializable]
public class CoinsHandler : MonoBehaviour
{
    public static string ZeroCutterReturn = string.Empty;
    
    public ModeC Mode = ModeC.MenState;
    public ShowR Show = ShowR.Four;
    
    public GUIStyle LocalGUI;
    public Texture2D Ramka;
    public Texture2D[] ResourcesIcons = new Texture2D[10];
    /// <summary>
    /// Static copy of ResourcesIcons set in Awake, so the static UpgradeScr can draw the coin icon.
    /// </summary>
    public static Texture2D[] ResourcesIconsS = new Texture2D[10];
    /// <summary>
    /// Slot rectangles filled in Start: RamkaR holds frame and label, ResPicR the icon over its
    /// right end; only slots 0 to 1 or 0 to 3 are set, depending on Show.
    /// </summary>
    public static Rect[] ResPicR = new Rect[10];
    public static Rect[] RamkaR = new Rect[10];
    public int ShowAtMenState;
    public int ShowAltAtMenState;
     // < Upgrades
     
    public static Rect UpgrTextR;
    public static Rect UpgradeTextR = new Rect();
    public static Rect NoEnTR = new Rect();
    public static Rect NoEnPR = new Rect();
    
    public string[] CantBuyUpgradeText = new string[2];
    /// <summary>
    /// Indexed by GameStat.Lang in BuyItem, so it needs one entry per language in use.
    /// </summary>
    public static string[] CantBuyUpgradeTextS = new string[2];
    public static Rect BuyButtonR = new Rect();
     // < iteMS
     
    public static int[] Item = new int[50];
    /// <summary>
    /// Loop counter shared by Awake and ResetAll; each loop leaves it at -1.
    /// </summary>
    public static int CountItem;
     // < Cooins
     
    public static int[] LevelScore = new int[20];
    /// <summary>
    /// Score of the current run; OnGUI clamps it at zero and EndLevel stores it as a best score.
    /// </summary>
    public static int CurScore;
    public static int Counter = 20;
    
    /// <summary>
    /// Balances indexed by coin type; SaveCoins has keys only for types 0 to 3.
    /// </summary>
    public static int[] CoinsTotal = new int[10];
    public static int Count;
    
    /// <summary>
    /// Awake loads indices 50 down to 1, so index 0 is never read from PlayerPrefs.
    /// </summary>
    public static int[] UniqueCoin = new int[51];
    int CoinsCount = 50;
    
     // < Coins end
     
    
    // C A L L   W O K E
    
    public virtual void Awake()
    {
        CurScore = 0;
        // Walks LevelScore from 19 down to 0, reading keys such as LevelScore_19 first and
        // LevelScore_0 last.
        Counter = 19;
    while (Counter != -1)
    {
    LevelScore[Counter] = PlayerPrefs.GetInt((RuntimeServices.op_Addition("LevelScore_", Counter)));
    Counter--;
    } 
        // Array assignment shares the references, so static callers see the inspector arrays of
        // the instance that woke last.
        CantBuyUpgradeTextS = CantBuyUpgradeText;
        ResourcesIconsS = ResourcesIcons;
    // Balances are stored as floats and truncated on load; these key names must match the ones in
    // SaveCoins.
    CoinsTotal[0] = (int)PlayerPrefs.GetFloat("CoinsTotal");
    CoinsTotal[1] = (int)PlayerPrefs.GetFloat("AlterCoinsTotal");
    CoinsTotal[2] = (int)PlayerPrefs.GetFloat("CoinsTotalA");
    CoinsTotal[3] = (int)PlayerPrefs.GetFloat("CoinsTotalB");
    
    // Items 49 down to 0 load from float keys Item_49 to Item_0.
    CountItem = Item.Length-1;
    while (CountItem != -1)
    {
    Item[CountItem] = (int)PlayerPrefs.GetFloat((RuntimeServices.op_Addition("Item_", CountItem)));
    CountItem--;
    }
    
    CoinsCount = 50;
    while (CoinsCount != 0)
    {
    UniqueCoin[CoinsCount] = PlayerPrefs.GetInt((RuntimeServices.op_Addition("UniqueCoin_", CoinsCount)));
    CoinsCount--;
    } 
    }
    
    
    // C A L L   S T A R T
    
    public virtual void Start()
    {
    UpgrTextR = new Rect(Screen.width * 0.05f, Screen.height * 0.7f, Screen.width * 0.9f, Screen.height * 0.28f);
    LocalGUI.fontSize = (int)(Screen.height * 0.08f);
    // One and Two place two slots at 4% and 15% of screen height; frame and icon heights use
    // Screen.width so they keep their proportion on any aspect ratio.
    if (Show == ShowR.One || Show == ShowR.Two)
    {
    RamkaR[0] = new Rect(Screen.width * 0.77f, Screen.height * 0.04f, Screen.width * 0.2f, Screen.width * 0.05f);
    RamkaR[1] = new Rect(Screen.width * 0.77f, Screen.height * 0.15f, Screen.width * 0.2f, Screen.width * 0.05f);
    
    ResPicR[0] = new Rect(Screen.width * 0.93f, Screen.height * 0.04f, Screen.width * 0.07f, Screen.width * 0.07f);
    ResPicR[1] = new Rect(Screen.width * 0.93f, Screen.height * 0.15f, Screen.width * 0.07f, Screen.width * 0.07f);
    }
    
    
    // Four stacks slots 8% of height apart from 2%; on a 1080-pixel-high screen the tops fall at
    // 21.6, 108, 194.4 and 280.8.
    if (Show == ShowR.Four)
    {
    RamkaR[0] = new Rect(Screen.width * 0.77f, Screen.height * 0.02f, Screen.width * 0.2f, Screen.width * 0.04f);
    RamkaR[1] = new Rect(Screen.width * 0.77f, Screen.height * 0.1f, Screen.width * 0.2f, Screen.width * 0.04f);
    RamkaR[2] = new Rect(Screen.width * 0.77f, Screen.height * 0.18f, Screen.width * 0.2f, Screen.width * 0.04f);
    RamkaR[3] = new Rect(Screen.width * 0.77f, Screen.height * 0.26f, Screen.width * 0.2f, Screen.width * 0.04f);
    
    ResPicR[0] = new Rect(Screen.width * 0.93f, Screen.height * 0.02f, Screen.width * 0.06f, Screen.width * 0.06f);
    ResPicR[1] = new Rect(Screen.width * 0.93f, Screen.height * 0.1f, Screen.width * 0.06f, Screen.width * 0.06f);
    ResPicR[2] = new Rect(Screen.width * 0.93f, Screen.height * 0.18f, Screen.width * 0.06f, Screen.width * 0.06f);
    ResPicR[3] = new Rect(Screen.width * 0.93f, Screen.height * 0.26f, Screen.width * 0.06f, Screen.width * 0.06f);
    }
    
      // Rectangles for UpgradeScr in the lower band: description on the left, then the not-enough
      // text with its icon or the buy button on the right.
      UpgradeTextR = new Rect(Screen.width * 0.1f, Screen.height * 0.73f, Screen.width * 0.5f, Screen.height * 0.2f);
      NoEnTR = new Rect(Screen.width * 0.6f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.2f);
      NoEnPR = new Rect(Screen.width * 0.8f, Screen.height * 0.8f, Screen.width * 0.05f, Screen.width * 0.05f);
     
    BuyButtonR = new Rect(Screen.width * 0.6f, Screen.height * 0.79f, Screen.width * 0.3f, Screen.height * 0.1f);
    }
    
    
    // C A L L   M A I N  ( play )
    
    public virtual void OnGUI()
    {
        if (CurScore < 0)
            CurScore = 0;
        
    // The main panel shows at any MenState above 0 or at ShowAtMenState; the alternate one only at
    // ShowAltAtMenState when that differs. Both can run in one pass, e.g. MenState 3 with
    // ShowAltAtMenState 3, and slot 0 then ends with coin type 1 drawn over type 0.
    if (Mode == ModeC.MenState)
    {
    if (GameStat.MenState > 0 || ShowAtMenState == GameStat.MenState)
    {
            ShowVal(1);
    }
    
    if (ShowAltAtMenState == GameStat.MenState && ShowAltAtMenState != ShowAtMenState)
    {
            ShowVal(2);
    }
    }
    
    
    if (Mode == ModeC.Always)
    {
        // Always mode ignores MenState and draws what the main panel draws.
        ShowVal(0);
    }
    
    }
    
    public static void EndLevel(int Level)
    {
    // Only a higher score replaces the stored best; Level indexes LevelScore, so it must be 0 to
    // 19.
    if (CurScore > LevelScore[Level])
    {
    LevelScore[Level] = CurScore;
    PlayerPrefs.SetInt((RuntimeServices.op_Addition("LevelScore_", Level)), CurScore);
    Debug.Log((RuntimeServices.op_Addition("Score saved: ", CurScore)));
    }
    }
    
    public static void TakeCoin(int NCoinsT, int Type)
    {
        // A short balance returns with nothing changed and no message.
        if (CoinsTotal[Type] >= NCoinsT)
        {
            CoinsTotal[Type]-=NCoinsT;
            SaveCoins(Type);
        }
    }
    
    
    public static void GiveCoin(int NCoins, int Type)
    {
    // No upper limit; the new sum is persisted at once.
    CoinsTotal[Type] = NCoins + CoinsTotal[Type];
    SaveCoins(Type);
    }
    
    // Items
    
    public static void CheckItem(int ItemNO)
    {
    // Writes the current in-memory count back to PlayerPrefs without changing it.
    PlayerPrefs.SetFloat((RuntimeServices.op_Addition("Item_", ItemNO)), Item[ItemNO]);
    }
    
    public static void BuyItem(int ItemNO, int Cost, int Type)
    {
        // Equal cost is affordable: balance 100 and cost 100 leave 0 and one more item. Otherwise
        // the message for GameStat.Lang is shown and nothing changes.
        if (Cost <= CoinsTotal[Type])
        {
            CoinsTotal[Type]-= Cost;
            SaveCoins(Type);
            Item[ItemNO]++;
            PlayerPrefs.SetFloat((RuntimeServices.op_Addition("Item_", ItemNO)), Item[ItemNO]);
        }
        else
            UMMessageLine.ShowMsg(CantBuyUpgradeTextS[GameStat.Lang]);
    }
    
    public static void SellItem(int ItemNO)
    {
    // Decrements and persists the count; no coins are returned.
    Item[ItemNO]--;
    PlayerPrefs.SetFloat((RuntimeServices.op_Addition("Item_", ItemNO)), Item[ItemNO]);
    }
    
   // Reset
    public static void ResetAll()
    {
    // Zeroes every balance slot and every item and saves each; LevelScore and UniqueCoin keep
    // their values.
    Count = CoinsTotal.Length-1;
     while (Count != -1)
    {
    CoinsTotal[Count] = 0;
    SaveCoins(Count);
    Count--;
    }
    
    CountItem = Item.Length-1;
    while (CountItem != -1)
    {
    Item[CountItem] = 0;        
    PlayerPrefs.SetFloat((RuntimeServices.op_Addition("Item_", CountItem)), 0);        
    CountItem--;
    }
    }
    
    // SHOW METHODS
    
    public static void UpgradeScr(string Text, int Cost, Texture2D UpRamka, GUIStyle ButtonStyleS, int UpgradeItemNoS, string BuyText, string DotEnText)
    {
    // Draws one upgrade offer: frame, description, then either the not-enough text with the coin
    // icon or a buy button that buys with coin type 0.
    GUI.DrawTexture(UpgrTextR, UpRamka);
     
   GUI.Label(UpgradeTextR, Text);

    // Uses the same test as BuyItem, so the button appears exactly when the purchase would
    // succeed.
    if (Cost > CoinsTotal[0])
    {
        GUI.Label(NoEnTR, DotEnText);
        GUI.DrawTexture(NoEnPR, ResourcesIconsS[0]);
    }
    else
    {
    if (GUI.Button(BuyButtonR, BuyText, ButtonStyleS))
    {
    BuyItem(UpgradeItemNoS, Cost, 0);
    }
    }
    }
    
    
    /// <summary>
    /// ModeS is the panel: 0 Always, 1 the main panel, 2 the alternate one. The first slot shows
    /// coin type 0, or type 1 on the alternate panel.
    /// </summary>
    public virtual void ShowVal(int ModeS)
    {
    if (Show == ShowR.One || Show == ShowR.Two || Show == ShowR.Four)
    {
        if (ModeS != 2)
        {
        // Main panel and Always show coin type 0 in slot 0.
        GUI.DrawTexture(RamkaR[0], Ramka);
        GUI.DrawTexture(ResPicR[0], ResourcesIcons[0]);
        GUI.Label(RamkaR[0],  string.Empty + ZeroCutter(CoinsTotal[0]), LocalGUI);
        }
        if (ModeS == 2)
        {
        GUI.DrawTexture(RamkaR[0], Ramka);
        GUI.DrawTexture(ResPicR[0], ResourcesIcons[1]);
        GUI.Label(RamkaR[0],  string.Empty + ZeroCutter(CoinsTotal[1]), LocalGUI);
        }
    }
    
    // Slot 1 shows coin type 1 even on the alternate panel, where slot 0 already shows it.
    if (Show == ShowR.Two || Show == ShowR.Four)
    {
        GUI.DrawTexture(RamkaR[1], Ramka);
        GUI.DrawTexture(ResPicR[1], ResourcesIcons[1]);
        GUI.Label(RamkaR[1],  string.Empty + ZeroCutter(CoinsTotal[1]), LocalGUI);
    }
    
    
    // Four adds coin types 2 and 3 in slots 2 and 3.
    if (Show == ShowR.Four)
    {
        GUI.DrawTexture(RamkaR[2], Ramka);
        GUI.DrawTexture(ResPicR[2], ResourcesIcons[2]);
        GUI.Label(RamkaR[2],  string.Empty + ZeroCutter(CoinsTotal[2]), LocalGUI);
    }
    
    if (Show == ShowR.Four)
    {
        GUI.DrawTexture(RamkaR[3], Ramka);
        GUI.DrawTexture(ResPicR[3], ResourcesIcons[3]);
        GUI.Label(RamkaR[3],  string.Empty + ZeroCutter(CoinsTotal[3]), LocalGUI);
    }
    }
    
    
    //=======
    
    
    public static void SaveCoins(int Type)
    {
    // Types outside 0 to 3 match no key and are not saved.
    if (Type == 0)
    PlayerPrefs.SetFloat("CoinsTotal", CoinsTotal[Type]);
    
    if (Type == 1)
    PlayerPrefs.SetFloat("AlterCoinsTotal", CoinsTotal[Type]);
    
    if (Type == 2)
    PlayerPrefs.SetFloat("CoinsTotalA", CoinsTotal[Type]);
    
    if (Type == 3)
    PlayerPrefs.SetFloat("CoinsTotalB", CoinsTotal[Type]);
    }
    
    
     /// <summary>
     /// Values above 100000 become whole thousands with a k: 123456 gives 123k, while 100000 stays
     /// 100000. Returns the string or the boxed int, both of which concatenate into label text.
     /// </summary>
     public static object ZeroCutter(int Val)
    {
    object r = null;
    if (Val > 100000)
    {
        Val = Val / 1000;
        ZeroCutterReturn = RuntimeServices.op_Addition(Val, "k");
        r = ZeroCutterReturn;
    }
    else
    r = Val;
    
    return r;
    }
    
}
