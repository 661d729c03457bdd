/*
 * Keeps the player's survival, car, experience and score values in static fields that any script
 * can read or change. An active instance drives them over time through Update. Each frame, zero
 * car HP forces player HP to zero, and enough experience triggers NextLevel. Food and water also
 * fall with elapsed time until they are refilled from a UMItems inventory count; when that count
 * is empty, they start to cost HP. SaveHar/LoadHar and SaveLevels/LoadLevels copy the fields to
 * and from PlayerPrefs, always as floats. Heal and RestoreMana clamp to the maxima and take an
 * item from UMItems.Item.
 */
using UnityEngine;

[System.Serializable]
public class UMHar  : MonoBehaviour 
{
	[System.NonSerialized]
	public static float PlayerHP = 100;
	[System.NonSerialized]
	public static float PlayerMaxHP = 100;
	[System.NonSerialized]
	public static float PlayerMP = 100;
	[System.NonSerialized]
	public static float PlayerMaxMP = 100;
	[System.NonSerialized]
	public static float PlayerFood = 100;
	[System.NonSerialized]
	public static float PlayerMaxFood = 100;
	[System.NonSerialized]
	public static float PlayerWater = 100;
	[System.NonSerialized]
	public static float PlayerMaxWater = 100;


	[System.NonSerialized]
	public static float PlayerCarHP = 100;
	[System.NonSerialized]
	public static float PlayerCarMaxHP = 100;
	[System.NonSerialized]
	public static float PlayerCarGas = 100;
	[System.NonSerialized]
	public static float PlayerCarMaxGas = 100;

	[System.NonSerialized]
    public static float ExpToNextLevel = 100;
    /// <summary>
    /// Scratch value for Heal and RestoreMana: the current HP or MP plus the requested amount,
    /// compared with the maximum to choose between adding and clamping.
    /// </summary>
    [System.NonSerialized]
    public static float ToHeal;

	[System.NonSerialized]
    public static int PlayerLevel = 1;
    [System.NonSerialized]
    public static int CurrentExp = 0;
	[System.NonSerialized]
	public static int FreeSkillPoints = 0;
	[System.NonSerialized]
	public static int MagicLevel = 1;
	[System.NonSerialized]
    public static int TopScore;
	[System.NonSerialized]
	public static int CurrScore;
	[System.NonSerialized]
	public static string MainQuestMess = "";
	/// <summary>
	/// Sizes Skills only once, at static initialisation, to 10 slots; SaveHar and LoadHar then
	/// reuse this field as their loop counter from 9 down, so after either call it holds -1.
	/// </summary>
	[System.NonSerialized]
	public static int SkillsTotal = 10;
	[System.NonSerialized]
	public static int[] Skills = new int[SkillsTotal];
	/// <summary>
	/// Inventory indices set in the Inspector: x is the UMItems.Item slot eaten when food runs out,
	/// y the slot drunk when water runs out. A value of 0 or less turns that refill off, and then
	/// an empty meter costs no HP either.
	/// </summary>
	public Vector2 FoodAndWaterID;
	[System.NonSerialized]
	public static int LevelSeed;
	[System.NonSerialized]
	public static int LevelsOpened;
	[System.NonSerialized]
	public static int LevelPoints_1;
	[System.NonSerialized]
	public static int LevelPoints_2;
	[System.NonSerialized]
	public static int LevelPoints_3;
	[System.NonSerialized]
	public static int LevelPoints_4;
	[System.NonSerialized]
	public static int LevelPoints_5;

	public virtual void  Start (){

}
	public virtual void  Update (){

		
		// The player dies with the car, at zero car HP or below.
		if(PlayerCarHP <=0f){
			PlayerHP  = 0;
		}
		
		// Tested once per frame, so there is at most one level-up per frame, and NextLevel zeroes
		// CurrentExp, so any surplus is lost. For example, 130 exp against a threshold of 100
		// gives a new level with 0 exp and a threshold of 125.
		if (CurrentExp >= ExpToNextLevel){
			NextLevel();
		}
		
		// Food falls by 0.1 per second, so a full 100 lasts about 1000 seconds. Once it reaches 0
		// or below, one unit from slot x refills it to PlayerMaxFood in a single frame; with no
		// units left, HP drops by 0.2 per second until an item arrives.
		if(PlayerFood > 0f){
			PlayerFood -= 0.1f * Time.deltaTime;
		}else{
			if(FoodAndWaterID.x >0){
					if(UMItems.Item[(int)FoodAndWaterID.x] >0){
					UMItems.Item[(int)FoodAndWaterID.x] -=1;
					PlayerFood = PlayerMaxFood;
					}else{
					PlayerHP -= 0.2f * Time.deltaTime;
					}
					
			}
			
		}
		
		// Water falls twice as fast as food, 0.2 per second, so 100 lasts about 500 seconds; the
		// refill and HP loss work as for food, using slot y. With both meters empty and no items,
		// HP falls by 0.4 per second.
		if(PlayerWater > 0f){
			PlayerWater -= 0.2f * Time.deltaTime;
		}else{
			
			if(FoodAndWaterID.y >0){
					if(UMItems.Item[(int)FoodAndWaterID.y] >0){
					UMItems.Item[(int)FoodAndWaterID.y] -=1;
					PlayerWater = PlayerMaxWater;
					}else{
					PlayerHP -= 0.2f * Time.deltaTime;
					}
					
			}
		}
		
		
		
		
	}
	/// <summary>
	/// Each call multiplies the threshold by 1.25, so it goes 100, 125, 156.25, and grants one
	/// skill point plus full HP and MP. CurrentExp is an int compared with this float threshold.
	/// </summary>
	public virtual void  NextLevel (){
	    CurrentExp = 0;
	    ExpToNextLevel *= 1.25f;
	    PlayerLevel++;
		FreeSkillPoints ++;
		PlayerHP = PlayerMaxHP;
		PlayerMP = PlayerMaxMP;
		
	}
	
	/// <summary>
	/// Returns the listed stats to their starting values but leaves PlayerCarMaxGas, TopScore,
	/// Skills, LevelSeed and the level progress fields untouched, and also sets the two UMStats
	/// warp door fields.
	/// </summary>
	public static void ResetHars (){
	    PlayerHP = 100f;
	    PlayerMaxHP = 100f;
		MagicLevel = 1;
		CurrScore =0;
		PlayerFood = 100f;
		PlayerWater = 100f;
		PlayerMaxFood = 100f;
		PlayerMaxWater= 100f;
		
		PlayerMP =100f;
		PlayerMaxMP = 100f;
	    FreeSkillPoints = 0;
	    CurrentExp = 0;
	    ExpToNextLevel = 100f;
	    PlayerLevel = 1;
		PlayerCarHP = 100f;
	    PlayerCarMaxHP = 100f;
	    PlayerCarGas = 100f;
		UMStats.UsedWarpDoor = 0;
		UMStats.UsedDynamicWarpDoor =-1;
		
	}
	
	/// <summary>
	/// The int overload of Random.Range excludes its upper bound, so the seed is 0 to 99; it is
	/// stored with SetFloat, which LoadLvlSeed matches with GetFloat and a cast.
	/// </summary>
	public static void GenLvlSeed (){
	LevelSeed = Random.Range(0,100);
	PlayerPrefs.SetFloat("LevelSeed", LevelSeed);
  }
	
	/// <summary>
	/// PlayerPrefs.GetFloat returns 0 for a key never written, so without a prior GenLvlSeed the
	/// seed is 0.
	/// </summary>
	public static void LoadLvlSeed (){
	LevelSeed =(int) PlayerPrefs.GetFloat("LevelSeed");
}
	
	/// <summary>
	/// Every value, integers included, is written with SetFloat under its field name, and skills go
	/// to keys Skill9 down to Skill0; LoadHar has to read each key back with GetFloat.
	/// </summary>
	public static void SaveHar (){
	PlayerPrefs.SetFloat("PlayerHP", PlayerHP);
	PlayerPrefs.SetFloat("PlayerMP", PlayerMP);
	PlayerPrefs.SetFloat("MagicLevel", MagicLevel);
	PlayerPrefs.SetFloat("PlayerFood", PlayerFood);
	PlayerPrefs.SetFloat("PlayerWater", PlayerWater);
	
	PlayerPrefs.SetFloat("PlayerCarHP", PlayerCarHP);
	PlayerPrefs.SetFloat("PlayerCarMaxHP", PlayerCarMaxHP);
	PlayerPrefs.SetFloat("PlayerCarGas", PlayerCarGas);
	PlayerPrefs.SetFloat("PlayerCarMaxGas", PlayerCarMaxGas);
	PlayerPrefs.SetFloat("PlayerMaxHP", PlayerMaxHP);
	PlayerPrefs.SetFloat("PlayerMaxMP", PlayerMaxMP);
	PlayerPrefs.SetFloat("PlayerMaxFood", PlayerMaxFood);
	PlayerPrefs.SetFloat("PlayerMaxWater", PlayerMaxWater);
	PlayerPrefs.SetFloat("PlayerLevel", PlayerLevel);
	PlayerPrefs.SetFloat("CurrentExp", CurrentExp);
	PlayerPrefs.SetFloat("ExpToNextLevel", ExpToNextLevel);
	PlayerPrefs.SetFloat("FreeSkillPoints", FreeSkillPoints);
	PlayerPrefs.SetFloat("CurrScore", CurrScore);
	PlayerPrefs.SetFloat("TopScore", TopScore);
	SkillsTotal = 9;
	while(SkillsTotal >-1){
	PlayerPrefs.SetFloat("Skill"+SkillsTotal, Skills[SkillsTotal]);
	SkillsTotal --;}
}
	/// <summary>
	/// Keys that were never saved read as 0, so calling this before any SaveHar leaves HP, the
	/// maxima and PlayerLevel all at 0. Integer fields are cast from float, which truncates toward
	/// zero.
	/// </summary>
	public static void LoadHar (){
	PlayerMP = PlayerPrefs.GetFloat("PlayerMP");
	PlayerHP = PlayerPrefs.GetFloat("PlayerHP");
	TopScore = (int)PlayerPrefs.GetFloat("TopScore");
	MagicLevel =(int) PlayerPrefs.GetFloat("MagicLevel");
	PlayerMaxMP = PlayerPrefs.GetFloat("PlayerMaxMP");
	PlayerMaxHP = PlayerPrefs.GetFloat("PlayerMaxHP");
	PlayerCarHP = PlayerPrefs.GetFloat("PlayerCarHP");
	PlayerCarMaxHP = PlayerPrefs.GetFloat("PlayerCarMaxHP");
	PlayerCarGas = PlayerPrefs.GetFloat("PlayerCarGas");
	PlayerCarMaxGas = PlayerPrefs.GetFloat("PlayerCarMaxGas");
	CurrentExp = (int)PlayerPrefs.GetFloat("CurrentExp");
	PlayerLevel = (int)PlayerPrefs.GetFloat("PlayerLevel");
	ExpToNextLevel = PlayerPrefs.GetFloat("ExpToNextLevel");
	FreeSkillPoints = (int)PlayerPrefs.GetFloat("FreeSkillPoints");
	CurrScore = (int)PlayerPrefs.GetFloat("CurrScore");
	SkillsTotal = 9;
	while(SkillsTotal >-1){
	Skills[SkillsTotal] =(int)PlayerPrefs.GetFloat("Skill"+SkillsTotal);
	SkillsTotal --;}
	PlayerWater = PlayerPrefs.GetFloat("PlayerWater");
	PlayerFood = PlayerPrefs.GetFloat("PlayerFood");
	PlayerMaxWater = PlayerPrefs.GetFloat("PlayerMaxWater");
	PlayerMaxFood = PlayerPrefs.GetFloat("PlayerMaxFood");

}
	/// <summary>
	/// SaveLevels writes these keys with SetFloat, so they are read back with GetFloat.
	/// </summary>
	public static void LoadLevels(){
	LevelsOpened = (int)PlayerPrefs.GetFloat("LevelsOpened");
	LevelPoints_1 = (int)PlayerPrefs.GetFloat("LevelPoints_1");
	LevelPoints_2 = (int)PlayerPrefs.GetFloat("LevelPoints_2");
	LevelPoints_3 = (int)PlayerPrefs.GetFloat("LevelPoints_3");
	LevelPoints_4 = (int)PlayerPrefs.GetFloat("LevelPoints_4");
	LevelPoints_5 = (int)PlayerPrefs.GetFloat("LevelPoints_5");

}
	public static void SaveLevels(){
	PlayerPrefs.SetFloat("LevelsOpened", LevelsOpened);
	PlayerPrefs.SetFloat("LevelPoints_1", LevelPoints_1);
	PlayerPrefs.SetFloat("LevelPoints_2", LevelPoints_2);
	PlayerPrefs.SetFloat("LevelPoints_3", LevelPoints_3);
	PlayerPrefs.SetFloat("LevelPoints_4", LevelPoints_4);
	PlayerPrefs.SetFloat("LevelPoints_5", LevelPoints_5);

}



	/// <summary>
	/// If HP is below the maximum, adds Restore or clamps to PlayerMaxHP, shows the requested
	/// amount and, when UseItem is true, takes one from item slot 20. Example: HP 90, max 100,
	/// Restore 25 gives ToHeal 115, so HP becomes 100 while the message still reads +25. At full HP
	/// nothing changes and no item is used.
	/// </summary>
	public static void Heal(float Restore, bool UseItem){
	ToHeal = PlayerHP + Restore;
	if(PlayerMaxHP > PlayerHP){
		if(ToHeal < PlayerMaxHP){
			PlayerHP += Restore;
		}else{
			PlayerHP =  PlayerMaxHP;
		}
		UMMessageLine.ShowMsg(UMLang.Health+" + "+Restore );
		if(UseItem == true){
		UMItems.Item[20] -=1;
	}
	}else{
		UMMessageLine.ShowMsg(UMLang.FullHealth );
	}
	
}
	
	
		/// <summary>
		/// Same clamping as the bool overload, but takes one unit from the slot UseItem names, and
		/// only when healing actually happens.
		/// </summary>
		public static void Heal(float Restore, int UseItem){
	ToHeal = PlayerHP + Restore;
	if(PlayerMaxHP > PlayerHP){
		if(ToHeal < PlayerMaxHP){
			PlayerHP += Restore;
		}else{
			PlayerHP =  PlayerMaxHP;
		}
		UMMessageLine.ShowMsg(UMLang.Health+" + "+Restore );
		
		UMItems.Item[UseItem] -=1;
	}else{
		UMMessageLine.ShowMsg(UMLang.FullHealth );
	}
	
}
	/// <summary>
	/// Clamps MP to PlayerMaxMP the same way; when MP is already full it shows no message and uses
	/// no item.
	/// </summary>
	public static void RestoreMana(float Restore, int UseItem){
	ToHeal = PlayerMP + Restore;
			if(PlayerMaxMP > PlayerMP){
		if(ToHeal < PlayerMaxMP){
			PlayerMP += Restore;
		}else{
			PlayerMP =  PlayerMaxMP;
		}
		UMMessageLine.ShowMsg(UMLang.ManaT+" + "+Restore );
		
		UMItems.Item[UseItem] -=1;

	}
	}
}
