using UnityEngine;

/// <summary>
/// The game's timers, kept on World's object. The code names no timer, so it holds none.
/// </summary>
public class TimerManager : MonoBehaviour
{
	public static TimerManager instance = null;

	public static void StartTimers(GameObject owner)
	{
		if (instance == null)
			instance = owner.AddComponent<TimerManager>();
	}
}
