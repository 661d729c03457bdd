using UnityEngine;

/// <summary>
/// Receives "Refresh" and shows the text on its object's TextMesh.
/// </summary>
[System.Serializable]
public class TextRefresh : MonoBehaviour
{
	public void Refresh(string Text)
	{
		GetComponent<TextMesh>().text = Text;
	}
}
