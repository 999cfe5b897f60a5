using UnityEngine;

/// <summary>
/// A coin shop row: how many a product gives and its cost; a click buys it.
/// </summary>
public class BuyWindowLine : MonoBehaviour
{
	public UILabel labelCount;
	public UILabel labelCost;
	Price m_price;
	string m_sku;

	public void Init(Price price, string sku)
	{
		m_price = price;
		m_sku = sku;
		labelCount.text = price.count.ToString();
		labelCost.text = price.cost;
	}

	public void Init_WP8(Price price, string sku)
	{
		Init(price, sku);
		labelCost.text = OpenIABSlots.formatted_prices[sku];
	}

	/// <summary>
	/// Counts the row up to what it gives with the player's wheel bonus.
	/// </summary>
	public void AnimateBonus()
	{
		TweenValue.BeginUILabel(labelCount.gameObject, labelCount.transform, 0.5f, m_price.count, World.player.with_wheel_bonus(m_price.count), "{0:0}");
	}

	void OnClick()
	{
		OpenIABSlots.purchaseProduct(m_sku);
	}
}
