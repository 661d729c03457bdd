using UnityEngine;

/// <summary>
/// Saves the player's stats and inventory in one call, for save points and the pause menu.
/// </summary>
[System.Serializable]
public class UMSaveLoad : MonoBehaviour
{
	public static void SavePlayer()
	{
		UMHar.SaveHar();
		UMItems.SaveItems();
		UMMessageLine.ShowMsg(UMLang.GameSaved);
	}
}
