/*
 * Keeps game-wide state in static fields: progress and scores loaded from PlayerPrefs, and
 * interface strings rebuilt each frame for the current language. Awake and Start copy stored
 * floats into these fields and into GameStat as ints. SaveGame and LoadGame move the unlocked
 * level count and the two secretL values to and from PlayerPrefs. NextLevel records the chosen
 * level in GameStat.mainQuest, saves, loads the matching scene and sets the menu state. It unlocks
 * the next level only when progress is exactly at the expected count, then stores the new count.
 */
using UnityEngine;


[System.Serializable]
public class Val : MonoBehaviour
{


            [System.NonSerialized]public static int secretL;
			[System.NonSerialized]public static int secretL1;
            [System.NonSerialized]public static int TotalLevels = 20;
            [System.NonSerialized]public static int BombPower = 600;
            [System.NonSerialized]public static int battleLvl;
            [System.NonSerialized]public static int BalHit;
            [System.NonSerialized]public static int CurLvlScore;
            /// <summary>
            /// Indexed by level number, and Start fills only indices 1 to 18.
            /// </summary>
            [System.NonSerialized]public static int[] LvlScore = new int[21];  
            [System.NonSerialized]public static int Ramrod;
            [System.NonSerialized]public static int platform;
			[System.NonSerialized]public static int BaseR;
			[System.NonSerialized]public static int EnfC;
			[System.NonSerialized]public static int CanT;
			[System.NonSerialized]public static int Culevr;
			[System.NonSerialized]public static int CurrCann;
			[System.NonSerialized]public static int EqippedCann;
			[System.NonSerialized]public static int Ammo;
			
			[System.NonSerialized]public static int allPowder;
			[System.NonSerialized]public static int BBS;
			[System.NonSerialized]public static int Msg1Sh;
			[System.NonSerialized]public static int Msg2Sh;

            [System.NonSerialized]public static string navcannon = string.Empty;
			[System.NonSerialized]public static string halfucann = string.Empty;
			[System.NonSerialized]public static string ucann = string.Empty;
			[System.NonSerialized]public static string ucannt = string.Empty;
			[System.NonSerialized]public static string eqip = string.Empty;
			[System.NonSerialized]public static string Buy5000 = string.Empty;
			[System.NonSerialized]public static string Soon = string.Empty;
			[System.NonSerialized]public static string GtFV = string.Empty;
			[System.NonSerialized]public static string IIbattle = string.Empty;
			[System.NonSerialized]public static string GtFVA = string.Empty;
			[System.NonSerialized]public static string BuyL = string.Empty;
			[System.NonSerialized]public static string culcann = string.Empty;
			[System.NonSerialized]public static string AmmoTxt = string.Empty;
			[System.NonSerialized]public static string CulTxt = string.Empty;
			[System.NonSerialized]public static string BombT = string.Empty;
			[System.NonSerialized]public static string bLvl = string.Empty;
			[System.NonSerialized]public static string FullV = string.Empty;
	
	
	
	
	
	
	
		
	
public virtual void Awake () 
{

	// PlayerPrefs.GetFloat returns 0 for a missing key, so a fresh install starts with these
	// values at zero; each stored float is truncated to int.
	GameStat.TargPlatform = (int)PlayerPrefs.GetFloat("demo");
	Val.Ramrod = (int)PlayerPrefs.GetFloat("Ramrod");
	Val.Ammo = (int)PlayerPrefs.GetFloat("Ammo");

}

public virtual void Start () 
{
	// A tenth of the screen width in pixels, so a width of 1280 gives 128.
	Val.BBS = (int)(Screen.width * 0.1f);
	Val.BalHit = 0;
	GameStat.points = (int)PlayerPrefs.GetFloat("currentScore");
	// The current and the equipped cannon are read from the same stored key, so they start equal.
	Val.CurrCann = (int)PlayerPrefs.GetFloat("EqippedCann");
	Val.EqippedCann = (int)PlayerPrefs.GetFloat("EqippedCann");
	Val.Culevr = (int)PlayerPrefs.GetFloat("Culevr");
	GameStat.levelsOpened = (int)PlayerPrefs.GetFloat("levelsOpened");
	Val.secretL = (int)PlayerPrefs.GetFloat("secretL");
	Val.secretL1 = (int)PlayerPrefs.GetFloat("secretL1");
	// Scores for levels 1 to 18 are read from keys LvlScore_1 to LvlScore_18, and the other slots
	// of LvlScore keep their prior values.
	Val.LvlScore[1] = (int)PlayerPrefs.GetFloat("LvlScore_1");
	Val.LvlScore[2] = (int)PlayerPrefs.GetFloat("LvlScore_2");
	Val.LvlScore[3] = (int)PlayerPrefs.GetFloat("LvlScore_3");
	Val.LvlScore[4] = (int)PlayerPrefs.GetFloat("LvlScore_4");
	Val.LvlScore[5] = (int)PlayerPrefs.GetFloat("LvlScore_5");
	Val.LvlScore[6] = (int)PlayerPrefs.GetFloat("LvlScore_6");
	Val.LvlScore[7] = (int)PlayerPrefs.GetFloat("LvlScore_7");
	Val.LvlScore[8] = (int)PlayerPrefs.GetFloat("LvlScore_8");
	Val.LvlScore[9] = (int)PlayerPrefs.GetFloat("LvlScore_9");
	Val.LvlScore[10] = (int)PlayerPrefs.GetFloat("LvlScore_10");
	Val.LvlScore[11] = (int)PlayerPrefs.GetFloat("LvlScore_11");
	Val.LvlScore[12] = (int)PlayerPrefs.GetFloat("LvlScore_12");
	Val.LvlScore[13] = (int)PlayerPrefs.GetFloat("LvlScore_13");
	Val.LvlScore[14] = (int)PlayerPrefs.GetFloat("LvlScore_14");
	Val.LvlScore[15] = (int)PlayerPrefs.GetFloat("LvlScore_15");
	Val.LvlScore[16] = (int)PlayerPrefs.GetFloat("LvlScore_16");
	Val.LvlScore[17] = (int)PlayerPrefs.GetFloat("LvlScore_17");
	Val.LvlScore[18] = (int)PlayerPrefs.GetFloat("LvlScore_18");
}


public virtual void Update () 
{

	
	// The strings are reassigned every frame, so a change of GameStat.Lang takes effect on the
	// next Update. A value of 0 selects English and 1 selects Russian; any other value keeps the
	// last assigned text, which is empty if neither branch has ever run.
	if(GameStat.Lang == 0 ){Val.navcannon = "Naval cannon";
							Val.halfucann = "1/2 Unicorn cannon";
							Val.eqip = "Equip";
							Val.bLvl = "Cliff";
							Val.CulTxt = "Culverin. Loaded with bullets. Can not shoot bombs.";
							Val.culcann = "Culverin";
							Val.BombT = "Bomb";
							Val.Soon = "Coming soon";
							Val.Buy5000 = "Buy (5000 points)";							
							Val.ucann = "Unicorn cannon";
							Val.ucannt = "Unicorn cannon. Shoots large bombs and cannon-balls.";
							Val.IIbattle = "Ruin Island";
							Val.GtFVA = "Buy the full version!";
							Val.BuyL = "Buy ";
							Val.AmmoTxt = "More ammo, lvl ";							
							} 

	if(GameStat.Lang == 1){Val.navcannon = "Морская пушка";
							Val.halfucann = "1/2 Пушка-единорог";
							Val.eqip = "Снарядить";
							Val.bLvl = "Скала";
							Val.CulTxt = "Кулеврина. Заряжается пулями. Не стреляет бомбами.";
							Val.culcann = "Кулеврина";
							Val.BombT = "Бомба";
							Val.Soon = "В будущих версиях";
							Val.Buy5000 = "Купить за 5000 очков";
							Val.ucann = "1 пудовый единорог";
							Val.ucannt = "1 пудовый единорог. Стреляет большими бомбами и ядрами.";
							Val.IIbattle = "Остров руин";
							Val.GtFVA = "Загрузите полную версию!";
							Val.BuyL = "Купить ";
							Val.AmmoTxt = "Больше боеприпасов, ур ";							
							} 

}

/// <summary>
/// Writes only the unlocked level count and the two secretL values; scores and the other stats are
/// not stored here.
/// </summary>
public static void  SaveGame (){
PlayerPrefs.SetFloat("levelsOpened", GameStat.levelsOpened);
PlayerPrefs.SetFloat("secretL", Val.secretL);
PlayerPrefs.SetFloat("secretL1", Val.secretL1);
}

/// <summary>
/// Reads back the three keys that SaveGame writes, giving 0 for any key not yet saved.
/// </summary>
public static void  LoadGame (){
GameStat.levelsOpened = (int)PlayerPrefs.GetFloat("levelsOpened");
Val.secretL = (int)PlayerPrefs.GetFloat("secretL");
Val.secretL1 = (int)PlayerPrefs.GetFloat("secretL1");
}

	
/// <summary>
/// Each branch below tests the requested level, so a value that matches no branch loads nothing and
/// changes no progress, but it is still stored in mainQuest and saved.
/// </summary>
public static void  NextLevel ( int Level  ){
GameStat.mainQuest[0] = Level;
// Saving happens before any unlock below, so the stored levelsOpened keeps the old count until the
// final write.
Val.SaveGame();
// Level 108 matches both this block and the later 108 block. Here a levelsOpened of 16 becomes 17,
// so the later check for 16 fails and the unlock happens only once, while MenState ends at 31 from
// the later block.
if(GameStat.mainQuest[0] == 1 || GameStat.mainQuest[0] == 1000 || GameStat.mainQuest[0] == 1001  || GameStat.mainQuest[0] == 108)
{Application.LoadLevel("FF_main");
GameStat.MenState = 30;
// An unlock steps by one only from the exact expected count: level 1000 with levelsOpened 14 gives
// 15, while a replay with 20 leaves 20.
if(GameStat.mainQuest[0] == 1000 && GameStat.levelsOpened == 14) GameStat.levelsOpened++;
if(GameStat.mainQuest[0] == 1001 && GameStat.levelsOpened == 15) GameStat.levelsOpened++;
if(GameStat.mainQuest[0] == 108 && GameStat.levelsOpened == 16) GameStat.levelsOpened++;}








// The main levels follow one pattern: load a scene, set MenState to 30, and advance levelsOpened
// only if it equals that level's place in the sequence. For example, level 2 turns 1 into 2, but
// if 5 levels are already open the count stays 5.
if(GameStat.mainQuest[0] == 10 )
{Application.LoadLevel("FF_main");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 0 ) GameStat.levelsOpened++;}

if(GameStat.mainQuest[0] == 2  )
{Application.LoadLevel("FF_main");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 1 ) GameStat.levelsOpened++;}

if(GameStat.mainQuest[0] == 20  )
{Application.LoadLevel("FF_main");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 2 ) GameStat.levelsOpened++;}

if(GameStat.mainQuest[0] == 3  )
{Application.LoadLevel("FF_main");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 3 ) GameStat.levelsOpened++;}

if(GameStat.mainQuest[0] == 30  )
{Application.LoadLevel("FF_main");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 4 ) GameStat.levelsOpened++;}

if(GameStat.mainQuest[0] == 4 )
{Application.LoadLevel("Level_3");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 5 ) GameStat.levelsOpened++;}

if(GameStat.mainQuest[0] == 40 )
{Application.LoadLevel("FF_main");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 6 ) GameStat.levelsOpened++;}


if(GameStat.mainQuest[0] == 5 )
{Application.LoadLevel("Level_4");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 7 ) GameStat.levelsOpened++;}

if(GameStat.mainQuest[0] == 50 )
{Application.LoadLevel("Level_4_1");
GameStat.MenState = 30;
if(GameStat.levelsOpened == 8 ) GameStat.levelsOpened++;}

// Level 6 loads the men scene without changing MenState or levelsOpened.
if(GameStat.mainQuest[0] == 6 )
{Application.LoadLevel("men");
}


// Levels from 101 upward set MenState to 31, and 101 and 102 unlock nothing.
if(GameStat.mainQuest[0] == 101 )
{Application.LoadLevel("SLevel_1");
GameStat.MenState = 31;}

if(GameStat.mainQuest[0] == 102 )
{Application.LoadLevel("SLevel_2");
GameStat.MenState = 31;}


if(GameStat.mainQuest[0] == 103 )
{Application.LoadLevel("SLevel_3");
GameStat.MenState = 31;
if(GameStat.levelsOpened == 9 ) GameStat.levelsOpened++;}


if(GameStat.mainQuest[0] == 104 )
{Application.LoadLevel("SLevel_4");
GameStat.MenState = 31;
if(GameStat.levelsOpened == 10 ) GameStat.levelsOpened++;}


if(GameStat.mainQuest[0] == 105 )
{Application.LoadLevel("SLevel_5");
GameStat.MenState = 31;
if(GameStat.levelsOpened == 11 ) GameStat.levelsOpened++;}


// Level 106 advances the count from 13 and level 107 from 12, so the unlock expects 107 to be
// finished before 106.
if(GameStat.mainQuest[0] == 106 )
{Application.LoadLevel("SLevel_6");
GameStat.MenState = 31;
if(GameStat.levelsOpened == 13 ) GameStat.levelsOpened++;}


if(GameStat.mainQuest[0] == 107 )
{Application.LoadLevel("SLevel_7");
GameStat.MenState = 31;
if(GameStat.levelsOpened == 12 ) GameStat.levelsOpened++;}


if(GameStat.mainQuest[0] == 108 )
{Application.LoadLevel("SLevel_8");
GameStat.MenState = 31;
if(GameStat.levelsOpened == 16 ) GameStat.levelsOpened++;}

// Stores the count after any unlock above; only this key is written here, not the secretL values.
PlayerPrefs.SetFloat("levelsOpened", GameStat.levelsOpened);
}

}
