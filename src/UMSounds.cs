using UnityEngine;

/// <summary>
/// Sounds by id: the AudioSources listed in the inspector, copied to a static in Awake.
/// </summary>
[System.Serializable]
public class UMSounds : MonoBehaviour
{
	public AudioSource[] Sounds = new AudioSource[10];
	[System.NonSerialized] public static AudioSource[] SoundsS = new AudioSource[0];

	public virtual void Awake()
	{
		SoundsS = Sounds;
	}

	/// <summary>
	/// An id with no sound set plays nothing.
	/// </summary>
	public static void SoundPlay(int SoundID)
	{
		if (SoundID < SoundsS.Length && SoundsS[SoundID] != null) SoundsS[SoundID].Play();
	}
}
