/*
 * Holds UI and message texts as static strings and fills them in the language chosen by
 * GameStat.Lang. When Auto is on, Awake switches Lang to 1 for a Russian, Ukrainian or Belarusian
 * system language; it also sets the two language names. Update then rewrites the whole set each
 * frame from the block for Lang 0 or the block for Lang 1. Other scripts read the fields directly,
 * as UMHar does for health and mana messages and UMItems does for item names.
 */
using UnityEngine;

[System.Serializable]
public class UMLang  : MonoBehaviour 
{
	/// <summary>
	/// Read only in Awake; when off, GameStat.Lang keeps whatever value other code gave it.
	/// </summary>
	public bool Auto;


	//MainMenu
	[System.NonSerialized]
	public static string NewGame = "";

	/// <summary>
	/// This string and every translated one below start empty and stay empty until the first
	/// Update, so code that reads them earlier gets an empty string.
	/// </summary>
	[System.NonSerialized]
	public static string StartGame = "";

	[System.NonSerialized]
	public static string LoadGame = "";

	[System.NonSerialized]
	public static string SaveGame = "";

	[System.NonSerialized]
	public static string GameSaved = "";

	[System.NonSerialized]
	public static string Options = "";
	[System.NonSerialized]
	public static string Exit = "";
	[System.NonSerialized]
	public static string Back = "";

	[System.NonSerialized]
	public static string LangTe = "";
	[System.NonSerialized]
	public static string English = "";
	[System.NonSerialized]
	public static string Russian = "";
	[System.NonSerialized]
	public static string Pause = "";
	[System.NonSerialized]
	public static string Continue = "";
	[System.NonSerialized]
	public static string Stats = "";

	[System.NonSerialized]
	public static string Store = "";

	[System.NonSerialized]
	public static string LevelT = "";
	[System.NonSerialized]
	public static string SensT = "";
	/// <summary>
	/// UMHar's Heal shows this followed by a plus and the amount, as in Health + 25.
	/// </summary>
	[System.NonSerialized]
	public static string Health = "";
	[System.NonSerialized]
	public static string Death = "";
	/// <summary>
	/// Used the same way by UMHar.RestoreMana.
	/// </summary>
	[System.NonSerialized]
	public static string ManaT = "";
	[System.NonSerialized]
	public static string PriceT = "";
	[System.NonSerialized]
	public static string Exp = "";
	/// <summary>
	/// UMItems.GiveItem uses this as the name for item 37, while Water and Item_39T name items 38
	/// and 39.
	/// </summary>
	[System.NonSerialized]
	public static string Gas = "";
	[System.NonSerialized]
	public static string Norm = "";
	[System.NonSerialized]
	public static string Slow = "";
	[System.NonSerialized]
	public static string Fast = "";
	[System.NonSerialized]
	public static string Score = "";

	[System.NonSerialized]
	public static string OpenT = "";

	[System.NonSerialized]
	public static string CloseT = "";

	[System.NonSerialized]
	public static string LockedT = "";
	[System.NonSerialized]
	public static string TalkT = "";
	[System.NonSerialized]
	public static string TakeT = "";
	[System.NonSerialized]
	public static string UseT = "";
	[System.NonSerialized]
	public static string LookT = "";
	[System.NonSerialized]
	public static string CollectT = "";
	[System.NonSerialized]
	public static string KillT = "";
	[System.NonSerialized]
	public static string BuyT = "";
	[System.NonSerialized]
	public static string LeaveT = "";
	[System.NonSerialized]
	public static string ComeBackTomorrow = "";
	[System.NonSerialized]
	public static string WasNotKilled = "";
	/// <summary>
	/// Shown by both Heal overloads when HP is already at its maximum.
	/// </summary>
	[System.NonSerialized]
	public static string FullHealth = "";
	[System.NonSerialized]
	public static string NotDone = "";
	[System.NonSerialized]
	public static string LevelClear = "";
	[System.NonSerialized]
	public static string HaveNoTime = "";
	[System.NonSerialized]
	public static string Yes = "";
	[System.NonSerialized]
	public static string No = "";
	[System.NonSerialized]
	public static string MilitaryBuncer = "";
	[System.NonSerialized]
	public static string BossFight = "";
	[System.NonSerialized]
	public static string Cemetery = "";
	[System.NonSerialized]
	public static string theBoss = "";
	[System.NonSerialized]
	public static string UpgradeHealth ="";
	[System.NonSerialized]
	public static string CansFood ="";
	[System.NonSerialized]
	public static string Water ="";
	/// <summary>
	/// GiveItem's label for item 20, the same slot the bool Heal overload consumes.
	/// </summary>
	[System.NonSerialized]
	public static string Food ="";
	[System.NonSerialized]
	public static string Tutorial_1 ="";
	[System.NonSerialized]
	public static string Day = "";
	[System.NonSerialized]
	public static string Taken = "";

	[System.NonSerialized]
	public static string Upgrades = "";

	[System.NonSerialized]
	public static string Item_39T = "";

	[System.NonSerialized]
	public static string PartsT = "";


	[System.NonSerialized]
	public static string SOD = "";
	[System.NonSerialized]
	public static string SOD_1 = "";
	[System.NonSerialized]
	public static string SOD_2 = "";
	[System.NonSerialized]
	public static string SOD_3 = "";
	[System.NonSerialized]
	public static string TooMany = "";

	[System.NonSerialized]
	public static string PostA = "";

	[System.NonSerialized]
	public static string NightWalk = "";
	[System.NonSerialized]
	public static string Upgr_1 = "";
	[System.NonSerialized]
	public static string Upgr_11 = "";
	[System.NonSerialized]
	public static string Upgr_12 = "";
	/// <summary>
	/// Upgr_noten, Upgr_11 and Upgr_12 end with a space in both languages, so appended text follows
	/// after a gap.
	/// </summary>
	[System.NonSerialized]
	public static string Upgr_noten = "";
	[System.NonSerialized]
	public static string MoreOfThem = "";
	[System.NonSerialized]
	public static string YouHaveIt = "";
	[System.NonSerialized]
	public static string BuyFull = "";
	[System.NonSerialized]
	public static string BuyNo_ad = "";
	[System.NonSerialized]
	public static string NAStore1 = "";
	[System.NonSerialized]
	public static string NACon1 = "";
	[System.NonSerialized]
	public static string NADead1 = "";
	[System.NonSerialized]
	public static string MessBunc_1 = "";
	[System.NonSerialized]
	public static string ConS = "";
	[System.NonSerialized]
	public static string DungL = "";
	[System.NonSerialized]
	public static string MilBMsg = "";
	[System.NonSerialized]
	public static string MainObj = "";
	[System.NonSerialized]
	public static string MainObj1 = "";
	/// <summary>
	/// Runs before this component's first Update, so Lang is settled before the strings are first
	/// written. It logs the detected system language and only ever sets Lang to 1, never back to 0.
	/// </summary>
	public virtual void Awake (){
		Debug.Log(Application.systemLanguage);
		if(Auto == true){
			// Only these three system languages select the Russian texts; every other language
			// leaves Lang unchanged.
			if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian){
				GameStat.Lang = 1;
			}
			
			
		}
		

        // The two language names are set once here and never in Update, so each stays in its own
        // script whatever Lang is.
        English = "English";
        Russian = "Русский";
}


	/// <summary>
	/// Reassigns every translated string each frame, so a change to GameStat.Lang shows on the next
	/// Update with no extra call. A Lang value other than 0 or 1 matches neither block and leaves
	/// the strings as last written, or still empty.
	/// </summary>
	virtual public void  Update (){

	// Each assignment here has a partner in the Russian block; a new string must be set in both,
	// or after a switch it keeps the text of the last language that set it.
	if(GameStat.Lang == 0){
			NewGame = "New Game";
			StartGame = "Start Game";
			LoadGame = "Load Game";
			SaveGame = "Save Game";
			GameSaved = "Game saved";
			Options = "Options";
			Exit = "Exit";
			Back = "Back";
			LangTe = "Language";
			Pause = "Pause";
			Continue = "Continue";
			SensT = "Cursor speed";
			Stats = "Stats";
			Store = "Store";
			LevelT = "Lvl.";
			Health = "Health";
			Death = "Death";
			ManaT = "Mana";
			Exp = "Exp";
			Gas = "Gas";
			Norm = "Normal";
			Slow = "Slow";
			Fast = "Fast";
			Score = "Score";
			OpenT = "Open";
			CloseT = "Close";
			TalkT = "Talk";
			LockedT = "Its locked";
			TakeT = "Take";
			UseT = "Use";
			LookT = "Look";
			CollectT = "Collect";
			KillT = "Kill";
			BuyT = "Buy";
			LeaveT = "Leave";
			ComeBackTomorrow = "Come back tomorrow.";
			WasNotKilled = "You have not killed this monster.";
			FullHealth = "You have a maximum health.";
			NotDone = "I can't leave right now";
			LevelClear = "Level cleared";
			HaveNoTime= "I don't have time for that!";
			Yes = "Yes";
			No = "No";
			theBoss= "the boss";
			UpgradeHealth ="Upgrades your maximum health.";
			CansFood ="cans of canned food.";
			Water ="Water";
			Food ="Food";
			Tutorial_1 ="Move the joysticks on the screen to move your character.";
			Day = "Day";
			Upgrades = "Upgrades";
			Item_39T = "Bullets";
			PartsT = "spare parts";
			SOD = "City of the dead";
			SOD_1 = "Restless shadows";
			SOD_2 = "Industrial waste";
			SOD_3 = "Path of the Dead";
			TooMany = "Too many of them";
			PostA = "Post-apocalyptic shopping";
			NightWalk = "Night walk";
			Upgr_1 = "Use spare parts to upgrade the bunker.";
			Upgr_noten = "Not enough of ";
			Upgr_11 = "Armory. Gives more bullets. ";
			Upgr_12 = "Medical Room. Restores health. "; 
	PriceT = "Price:";
	MoreOfThem = "New monsters are coming from the darkness.";		
	YouHaveIt = "You already have this item";
	
			
	BuyFull = "Buy the full version of the game.";
	BuyNo_ad = "Ad free version";
	
	NAStore1 = "You can't get to the store. Too many zombies roaming around.";
	NACon1 = "You can't get to the construction site. Too many zombies roaming around.";
	NADead1 = "You can't get to the dungeon. Too many zombies roaming around.";
	
	ConS = "Construction site";
	 DungL = "Dungeon";
	 
	  MessBunc_1 = "You have noticed that nights becomes suspiciously quiet. Night missions unlocked.";
	  MilBMsg =	"Looks like its a military bunker. I'll check it later. (Level unlocked)"  ;
	  MilitaryBuncer =	"Military Bunker"  ;
	  BossFight =	"Boss fight"  ;
	  Cemetery =	"Cemetery"  ;
	  
	  // The numbers 80 and 20 in these sentences are fixed text; nothing here ties them to any
	  // counter in the game.
	  MainObj  = "You can't get anywhere until more than 80 zombies roam the streets.";
	  MainObj1 = "Collect 20 ghost candles to summon a boss";
	  
}

	
	// A separate if rather than else-if, but Lang cannot be 0 and 1 at once, so at most one block
	// runs per frame.
	if(GameStat.Lang == 1){
	 NewGame = "Новая Игра";
	 StartGame = "Начать Игру";
	 LoadGame = "Загрузить";
	 SaveGame = "Сохранить";
	 GameSaved = "Игра сохранена";
	 Options = "Опции";
	 Exit = "Выход";
	 Back = "Назад";
	 LangTe = "Язык";
	 Pause = "Пауза";
	 Continue = "Продолжить";
	 SensT = "Скорость курсора";
	 Stats = "Характеристики";
	 Store = "Магазин";
	 LevelT = "Ур.";
	 Health = "Здоровье";
	 Death = "Смерть";
	 ManaT = "Мана";
	 Exp = "Опыт";
	 Gas = "Бензин";
	 Norm = "Норм";
	 Slow = "Медленно";
	 Fast = "Быстро";
	 Score = "Счет";
	 OpenT = "Открыть";
	 CloseT = "Закрыть";
	 TalkT = "Говорить";
	 LockedT = "Тут закрыто";
	 TakeT = "Взять";
	 UseT = "Использовать";
	 LookT = "Смотреть";
	 CollectT = "Соберите";
	 KillT = "Убейте";
	 BuyT = "Купить";
	 LeaveT = "Уйти";
	 ComeBackTomorrow = "Приходите завтра.";
	 WasNotKilled = "Вы еще не убили этого монстра.";
	 FullHealth = "У вас максимум здоровья";
	 NotDone = "Я не могу уйти прямо сейчас";
	 LevelClear = "Уровень пройден";
	 HaveNoTime= "У меня нет на это времени!";
	 Yes = "Да";
	 No = "Нет";
	 theBoss= "босса";
	 	UpgradeHealth ="Улучшает максимальное здоровье.";
	CansFood ="банок с едой.";
			Water ="Вода";
			Food ="Еда";
			Tutorial_1 ="Двигайте джойстики на экране что бы двигать персонажа.";
	Day = "День";
	Upgrades = "Улучшения";
	Item_39T = "Пули";
	PartsT = "запчастей";
	SOD = "Город мертвых";
	SOD_1 = "Беспокойные тени";
	SOD_2 = "Индустриальный мусор";
	SOD_3 = "Путь мертвых";
	TooMany = "Их слишком много";
	PostA = "Постапокалиптический шоппинг";
	NightWalk = "Ночная прогулка";
	Upgr_1 = "Используйте запасные части что бы улучшить бункер.";
	// Russian counterpart of Upgr_noten, also ending with a space.
	Upgr_noten = "Нехватает ";
	Upgr_11 = "Оружейная. Дает больше патронов. ";
	Upgr_12 = "Медпункт. Восстанавливает здоровье. "; 
	PriceT = "Цена:";
	MoreOfThem = "Новые монстры приходят из тьмы.";
	YouHaveIt = "У вас есть этот предмет";
	
	
	BuyFull = "Купите полную версию игры.";
	BuyNo_ad = "Версия без рекламы";
	
	NAStore1 = "Вы не можете попасть в магазин. Слишком много зомби бродит вокруг.";
	NACon1 = "Вы не можете попасть на стройку. Слишком много зомби бродит вокруг.";
	NADead1 = "Вы не можете попасть в подземелье. Слишком много зомби бродит вокруг.";
	
	ConS = "Стройка";
	 DungL = "Подземелье";
	 
	  MessBunc_1 = "Вы заметили, что ночью становится подозрительно тихо. Ночные миссии открыты.";
	  MilBMsg = "Похоже на военный бункер. Надо проверить потом. (Новая карта открыта)" ;
  MilitaryBuncer = "Бункер военных";
	  BossFight = "Битва с боссом";
	  Cemetery = "Кладбище";
	  
	  MainObj  = "Вы не сможете никуда попасть пока больше 80 зомби бродит на улицах.";
	  MainObj1 = "Нужно собрать 20 призрачных свечей, что бы вызвать босса";
	
	}
}



}
