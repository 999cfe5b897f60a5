using UnityEngine;

/// <summary>
/// Holder for the game's own ads, added by World at start. The code names no ad to download, so it
/// holds none.
/// </summary>
public class CustomAdDownloader : MonoBehaviour
{
}
