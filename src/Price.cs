/// <summary>
/// A product of the store: what it gives, how many, and its shown cost.
/// </summary>
public class Price
{
	public enum EPriceType
	{
		coins,
		gems,
		wild,
		scatter,
		bonus
	}

	public EPriceType type;
	public int count;
	public string cost;

	public Price(EPriceType type, int count, string cost)
	{
		this.type = type;
		this.count = count;
		this.cost = cost;
	}
}
