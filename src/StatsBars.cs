/*
 * Draws the HUD bars for the player's vitals from static UMHar values. Start lays out small or
 * large background rectangles in the static Bars array. Each Update turns current/max pairs into
 * fill widths with ShowIndicators and rebuilds the fill rectangles. OnGUI then draws the
 * backgrounds, fills and labels chosen by the Indicators mode. In HP_Food_Water mode, Update also
 * regenerates HP while food and water remain.
 */
using UnityEngine;

[System.Serializable]
public class StatsBars : MonoBehaviour {
	
	public bool Score;
	public Mode Indicators;

	[System.NonSerialized]
	public static Rect[] Bars = new Rect[4];
	private Rect FirstBarLine;
	private Rect SecondBarLine;
	private Rect ThirdBarLine;
	private Rect SkillPointsR;
	
	public bool LargeIndicators;
	public Texture2D BarTexture;
	public Texture2D HPLineTexture;
	public Texture2D MPLineTexture;
	public Texture2D XPLineTexture;
	public Texture2D SkillPoints;

	private float ShowHP = 0;
	private float ShowMP = 0;
	private float ShowXP = 0;
	
	private float OnePercent = 0;
	private float OnePercent_1 = 0;
	private float OnePercent_2 = 0;
	
	// Use this for initialization
	public void Start () {
	
		if (LargeIndicators == false)
		{
			Bars[0] = new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.23f, Screen.width * 0.021f);
			Bars[1] = new Rect(Screen.width * 0.01f, Screen.height * 0.05f, Screen.width * 0.23f, Screen.width * 0.021f);
			Bars[2] = new Rect(Screen.width * 0.01f, Screen.height * 0.09f, Screen.width * 0.23f, Screen.width * 0.021f);
			Bars[3] = new Rect(Screen.width * 0.01f, Screen.height * 0.13f, Screen.width * 0.23f, Screen.width * 0.021f);
			// The skill point icon sits just right of the third bar, since the bar starts at x
			// 0.01 and is 0.23 wide, ending at 0.24 of the screen width.
			SkillPointsR = new Rect(Screen.width * 0.01f+Screen.width * 0.24f, Screen.height * 0.09f, Screen.width * 0.021f, Screen.width * 0.021f);
		}
		else
		{
			Bars[0] = new Rect(Screen.width * 0.1f, Screen.height * 0.01f, Screen.width * 0.46f, Screen.width * 0.04f);
			Bars[1] = new Rect(Screen.width * 0.1f, Screen.height * 0.09f, Screen.width * 0.46f, Screen.width * 0.04f);
			Bars[2] = new Rect(Screen.width * 0.1f, Screen.height * 0.19f, Screen.width * 0.46f, Screen.width * 0.04f);
			Bars[3] = new Rect(Screen.width * 0.1f, Screen.height * 0.29f, Screen.width * 0.46f, Screen.width * 0.04f);
			SkillPointsR = new Rect(Screen.width * 0.1f+Screen.width * 0.47f, Screen.height * 0.19f, Screen.width * 0.04f, Screen.width * 0.04f);
		}
	}

	// Update is called once per frame
	public void Update () {
		
		if (LargeIndicators == false)
		{
			ShowIndicators(0.002f);				
			
			// Fill rectangles start 0.015 of the width inside the bar edge and are thinner than
			// the background, so a full fill sits inside it.
			FirstBarLine = new Rect(Screen.width * 0.025f, Screen.height * 0.016f, Screen.width * ShowHP, Screen.width * 0.014f);
			SecondBarLine = new Rect(Screen.width * 0.025f, Screen.height * 0.055f, Screen.width * ShowMP, Screen.width * 0.014f);
			ThirdBarLine = new Rect(Screen.width * 0.025f, Screen.height * 0.098f, Screen.width * ShowXP, Screen.width * 0.014f);
		}
		else
		{			
						
			ShowIndicators(0.004f);
			
			FirstBarLine = new Rect(Screen.width * 0.13f, Screen.height * 0.0151f, Screen.width * ShowHP, Screen.width * 0.03f);
			SecondBarLine = new Rect(Screen.width * 0.13f, Screen.height * 0.0951f, Screen.width * ShowMP, Screen.width * 0.03f);
			ThirdBarLine = new Rect(Screen.width * 0.13f, Screen.height * 0.1951f, Screen.width * ShowXP, Screen.width * 0.03f);
		}
		
		
		
		// Regenerates 0.2 HP per scaled second, only while food and water are both above zero and
		// HP is below max.
		if (UMHar.PlayerFood > 0 && UMHar.PlayerWater > 0 && UMHar.PlayerHP < UMHar.PlayerMaxHP && Indicators == Mode.HP_Food_Water)
			UMHar.PlayerHP += 0.2f * Time.deltaTime;		
	}
	
		public void OnGUI () {
			GUI.DrawTexture(Bars[0], BarTexture);
			// Fills are drawn only for positive values; text labels appear only on the small
			// layout.
			if (UMHar.PlayerHP > 0)
			GUI.DrawTexture(FirstBarLine, HPLineTexture);
				if (!LargeIndicators)
					GUI.Label(Bars[0], "HP", UMStats.SLO);
						
			// The second background appears in every mode but HP. Its fill means mana, car gas or
			// water depending on the mode, and all three use MPLineTexture.
			if (Indicators != Mode.HP)			
				GUI.DrawTexture(Bars[1], BarTexture);
			
				if (Indicators == Mode.HP_MP_Exp)		
				{
					if (UMHar.PlayerMP > 0)
					GUI.DrawTexture(SecondBarLine, MPLineTexture);
					if (LargeIndicators == false)
					GUI.Label(Bars[1], UMLang.ManaT, UMStats.SLO);
				}
			
				if (Indicators == Mode.CarHP_Gasoline)		
				{
					if (UMHar.PlayerCarGas > 0)	
					GUI.DrawTexture(SecondBarLine, MPLineTexture);
					if (LargeIndicators == false)
					GUI.Label(Bars[1], UMLang.Gas, UMStats.SLO);
				}
			
				if (Indicators == Mode.HP_Food_Water)		
				{
					if (UMHar.PlayerWater > 0)	
					GUI.DrawTexture(SecondBarLine, MPLineTexture);
					if (LargeIndicators == false)
					GUI.Label(Bars[1], UMLang.Water, UMStats.SLO);
				
					if (Score == true && LargeIndicators == false)
						GUI.Label(Bars[3], UMLang.Score + ": " + UMHar.CurrScore, UMStats.SWLO);
				}
			
			if (Indicators == Mode.HP_MP_Exp)
			{
				if (UMHar.FreeSkillPoints > 0) GUI.DrawTexture(SkillPointsR, SkillPoints);
				GUI.DrawTexture(Bars[2], BarTexture);
				if (UMHar.CurrentExp > 0)
				GUI.DrawTexture(ThirdBarLine, XPLineTexture);
					if (LargeIndicators == false)
						GUI.Label(Bars[2], UMLang.Exp, UMStats.SLO);
			}
				
				// In HP_Food_Water the third row shows food with the XP texture, while the score
				// label takes the fourth row.
				if (Indicators == Mode.HP_Food_Water)
			{
				GUI.DrawTexture(Bars[2], BarTexture);
				if (UMHar.PlayerFood > 0)
					GUI.DrawTexture(ThirdBarLine, XPLineTexture);
					if (LargeIndicators == false)
						GUI.Label(Bars[2], UMLang.Food, UMStats.SLO);
			}
		}
	
	/// <summary>
	/// Widths are fractions of Screen.width, computed as value/(max/100), a percentage, times
	/// Scale. Small layout example: HP 50 of max 200 gives OnePercent 2, so 25%, and ShowHP is 25 *
	/// 0.002 = 0.05. Full HP gives 0.2, inside the 0.23-wide bar; on the large layout, 100 * 0.004
	/// = 0.4 fits inside 0.46. The slots are reused across modes: car HP and gas fill ShowHP and
	/// ShowMP, while water and food fill ShowMP and ShowXP.
	/// </summary>
	public void ShowIndicators (float Scale) {
		if (Indicators == Mode.HP || Indicators == Mode.HP_MP_Exp || Indicators == Mode.HP_Food_Water)
			{
				OnePercent = UMHar.PlayerMaxHP/100;
				ShowHP = UMHar.PlayerHP/OnePercent * Scale;
			}

			if (Indicators == Mode.HP_MP_Exp)
			{
				OnePercent_1 = UMHar.PlayerMaxMP/100;
				ShowMP = UMHar.PlayerMP/OnePercent_1 * Scale;
			
				OnePercent_2 = UMHar.ExpToNextLevel/100;
				ShowXP = UMHar.CurrentExp/OnePercent_2 * Scale;
			}
			
			if (Indicators == Mode.CarHP_Gasoline)
			{
				OnePercent = UMHar.PlayerCarMaxHP/100;
				ShowHP = UMHar.PlayerCarHP/OnePercent * Scale;
			
				OnePercent_1 = UMHar.PlayerCarMaxGas/100;
				ShowMP = UMHar.PlayerCarGas/OnePercent_1 * Scale;
			}
			
			if (Indicators == Mode.HP_Food_Water)
			{
				OnePercent_1 = UMHar.PlayerMaxWater/100;
				ShowMP = UMHar.PlayerWater/OnePercent_1 * Scale;
			
				OnePercent_2 = UMHar.PlayerMaxFood/100;
				ShowXP = UMHar.PlayerFood/OnePercent_2 * Scale;
			}
	}
}
