using System.Collections.Generic;

/// <summary>
/// The game's product list, keyed by store SKU.
/// </summary>
public class PriceManager
{
	public Dictionary<string, Price> prices = new Dictionary<string, Price>();

	public PriceManager()
	{
		prices.Add("coins_1", new Price(Price.EPriceType.coins, 10000, "$0.99"));
		prices.Add("coins_2", new Price(Price.EPriceType.coins, 55000, "$4.99"));
		prices.Add("coins_3", new Price(Price.EPriceType.coins, 120000, "$9.99"));
		prices.Add("gems_1", new Price(Price.EPriceType.gems, 10, "$0.99"));
		prices.Add("gems_2", new Price(Price.EPriceType.gems, 60, "$4.99"));
		prices.Add("wild", new Price(Price.EPriceType.wild, 10, "$0.99"));
		prices.Add("scatter", new Price(Price.EPriceType.scatter, 10, "$1.99"));
		prices.Add("bonus", new Price(Price.EPriceType.bonus, 5, "$2.99"));
	}

	/// <summary>
	/// The products of one type, in table order.
	/// </summary>
	public Dictionary<string, Price> GetPriceByType(Price.EPriceType type)
	{
		Dictionary<string, Price> result = new Dictionary<string, Price>();
		foreach (KeyValuePair<string, Price> product in prices)
		{
			if (product.Value.type == type)
				result.Add(product.Key, product.Value);
		}
		return result;
	}
}
