/*
 * Holds scene-wide static state that other scripts read and write, spawns the player when a scene
 * has none, and turns inventory presses into heal or mana calls. Awake resets a few of the
 * statics, records the loaded scene name and notes whether an object named FPS_Shooting exists.
 * Start then uses that scene name to decide whether to spawn the player, and sets the connection
 * flags for the inventory, message line and quest system. Update polls PressedItemInInventory
 * every frame, so other scripts trigger an item effect just by writing an id into that static.
 */
using System;
using UnityEngine;


#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618

[Serializable]
public class Connector : MonoBehaviour
{
	public string Player1ObjName = "Player";

	[NonSerialized] public static string PON = String.Empty;

	[NonSerialized] public static GameObject Player;

	[NonSerialized] public static CharacterController CahrCont;

	[NonSerialized] public static string CurrentScene = String.Empty;

	[NonSerialized] public static string AnimName = String.Empty;

	public GameObject PlayerPrefab;

	[NonSerialized] public static int PressedItemInInventory = 0;

	[NonSerialized] public static Camera MainCamera;

	[NonSerialized] public static int PlaySound = 0;

	[NonSerialized] public static int JoyInputX = 0;

	[NonSerialized] public static int JoyInputY = 0;

	[NonSerialized] public static int JoyInputRX = 0;

	[NonSerialized] public static int JoyInputRY = 0;

	[NonSerialized] public static int EventID = 0;

	[NonSerialized] public static bool InventUpCon = false;

	[NonSerialized] public static bool MessLineCon = false;

	[NonSerialized] public static bool QestSysCon = false;

	[NonSerialized] public static bool FPSCon = false;

	[NonSerialized] public static int MonsterKilled = 0;

	[NonSerialized] public static int MonsterRev = 0;

	[NonSerialized] public static int CurrentWeaponType = 0;

	[NonSerialized] public static int SwitchedWaponFlag = 0;

	[NonSerialized] public static int BulletsInMagazine = 0;

	[NonSerialized] public static float AttackSpeed = 0;

	[NonSerialized] public static int BulletItemID = 0;

	[NonSerialized] public static float LocalTimer = 0;

	[NonSerialized] public static bool PlayerIsBusy = false;

	[NonSerialized] public static float PlayerAttack = 0;

	[NonSerialized] public static int AnimIntFlag = 0;

	[NonSerialized] public static int AnimationValue = 0;

	[NonSerialized] public static bool PlayerCanAttack = false;


	public virtual void Awake()
	{
		Connector.AnimIntFlag = 0;
		Connector.PlayerAttack = 0;
		Connector.FPSCon = false;
		// Start compares this value with UMStats.MMN, so it must be set here in Awake, which runs
		// before any Start.
		Connector.CurrentScene = Application.loadedLevelName;
		
		if (GameObject.Find("FPS_Shooting") != null)
		{
			Connector.FPSCon = true;
			Debug.Log("Connector: FPS - ok.");
		}
	}
	
	
	public virtual void Start()
	{
		// Both checks are needed: a Player-tagged object already in the scene is kept, and no
		// player is spawned in the scene named by UMStats.MMN even when none exists there.
		if (GameObject.FindWithTag("Player") == null && Connector.CurrentScene != UMStats.MMN)
		{
			GeneratePlayer();
		}
		
		if (GameObject.Find("InventoryUP") != null)
		{
			Connector.InventUpCon = true;
			Debug.Log("Connector: Inventory found.");
		}
		
		if (GameObject.Find("MessageLine") != null)
		{
			Connector.MessLineCon = true;
			Debug.Log("Connector: Mess line found.");
		}
		
		Connector.QestSysCon = true;
	}

	
	public virtual void Update()
	{
		// The id is cleared before the call, so each press applies its effect once and not on
		// every frame; id 20 passes 25 and the id itself to UMHar.Heal.
		if (Connector.PressedItemInInventory == 20)
		{
			Connector.PressedItemInInventory = 0;
			UMHar.Heal(25, 20);
		}
		
		if (Connector.PressedItemInInventory == 21)
		{
			Connector.PressedItemInInventory = 0;
			UMHar.Heal(50, 21);
		}
		
		if (Connector.PressedItemInInventory == 22)
		{
			Connector.PressedItemInInventory = 0;
			UMHar.RestoreMana(50, 22);
		}
	}
	
	
	/// <summary>
	/// Static, so any script can refresh the cached camera without holding a Connector instance.
	/// </summary>
	public static void CamInit()
	{
		Connector.MainCamera = Camera.main;
	}
	
	
	public virtual void GeneratePlayer()
	{
		// With no prefab assigned, Player and CahrCont keep whatever the statics already held, and
		// the calls below still receive Connector.Player.
		if (PlayerPrefab != null)
		{
			Connector.Player = UnityEngine.Object.Instantiate(PlayerPrefab, new Vector3(0, 0, 0), Quaternion.identity);
			Connector.CahrCont = (CharacterController)Player.GetComponent(typeof(CharacterController));
		}
		
		// Runs after instantiation so PlacePlayer gets the new instance, and followers are created
		// only after the player has been placed.
		CharacterInteractor.Init(2);
		WarpExitController.PlacePlayer(UMStats.UsedWarpDoor, Connector.Player);
		NPCHandler.CreateFollovers();
	}
	
	
	/// <summary>
	/// Static entry point so another script can check followers without a Connector instance.
	/// </summary>
	public static void NextLevel()
	{
		NPCHandler.CheckFollovers();
	}
	
	 
	public virtual void Main()
	{
	}
}
