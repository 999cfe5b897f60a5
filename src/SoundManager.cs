using UnityEngine;

/// <summary>
/// Plays the game's sound effects by clip name from Resources while sound is on.
/// </summary>
public class SoundManager
{
	public static bool enable_sound = true;

	public static void PlayFX(string name)
	{
		if (!enable_sound)
			return;
		NGUITools.PlaySound((AudioClip)Resources.Load(name, typeof(AudioClip)));
	}
}
