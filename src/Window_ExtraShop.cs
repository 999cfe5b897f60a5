/*
 * Shows the player's extra scatter, wild and bonus counts and keeps them current through
 * Player.onExtraMarksCountChanged. It also fills three price labels from the store's formatted
 * prices. The buy handlers pass a product key to OpenIABSlots.purchaseProduct.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Window_ExtraShop : WindowBase
{
	public  UILabel labelScatterCount;
	public  UILabel labelWildCount;
	public  UILabel labelBonusCount;
	
	/// <summary>
	/// GetIndexByProduct indexes these as 0 bonus, 1 wild and 2 scatter, so at least three labels
	/// are needed.
	/// </summary>
	[SerializeField] UILabel[] m_Prices;
	Dictionary<string, UILabel> m_ProductLabel = new Dictionary<string, UILabel>();
	
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_shop;
	}
	
	internal override bool CanShowBanner()
	{
		return true;
	}
	
	/// <summary>
	/// The checks run in order, so an ID containing both "scatter" and "wild" maps to 2.
	/// "extra_bonus" gives 0, and "bonus_x2" gives -1, which sets no label.
	/// </summary>
	int GetIndexByProduct(string product)
	{
		if (product.Contains("scatter"))
			return 2;
		if (product.Contains("wild"))
			return 1;
		if (product.Contains("bonus") && !product.Contains("bonus_x"))
			return 0;
		
		return -1;
	}
	
	IEnumerator InitPrices()
	{
		yield return 0;
	}
	
	void OnUpdatePrices (object sender, EventArgs e)
	{
		foreach(KeyValuePair<string,string> product in OpenIABSlots.formatted_prices)
		{
			int index = GetIndexByProduct(product.Key);
			if (index != -1)
				m_Prices[index].text = product.Value;
		}
	}
	
	void Start()
	{
		Player.onExtraMarksCountChanged += UpdateLabels;
		UpdateLabels(EExtraMarkType.mark, 0);
		OnUpdatePrices(this, EventArgs.Empty);
	}
	
	void UpdateLabels(EExtraMarkType markType, int count)
	{
		// All three counts are reread from World.player, so the event arguments are not needed and
		// Start can pass placeholders.
		labelScatterCount.text = World.player.extra_scatter_count.ToString();
		labelWildCount.text = World.player.extra_wild_count.ToString();
		labelBonusCount.text = World.player.extra_bonus_count.ToString();
	}
	
	void buy_wild()
	{
		OpenIABSlots.purchaseProduct("wild");
	}
	
	void buy_bonus()
	{
		OpenIABSlots.purchaseProduct("bonus");
	}
	
	void buy_scatter()
	{
		OpenIABSlots.purchaseProduct("scatter");
	}
	
	void OnDestroy()
	{
		Player.onExtraMarksCountChanged -= UpdateLabels;
	}
}
