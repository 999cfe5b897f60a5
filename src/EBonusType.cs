/// <summary>
/// The prizes of the box bonus game.
/// </summary>
public enum EBonusType
{
	coins,
	wild,
	scatter,
	gems
}
