/// <summary>
/// The extra reel symbols the player can hold; mark stands for any of them.
/// </summary>
public enum EExtraMarkType
{
	mark,
	wild,
	scatter,
	bonus
}
