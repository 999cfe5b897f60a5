/// <summary>
/// The game's screens; each is loaded as the scene of the same name.
/// </summary>
public enum EScreen
{
	lobby
}
