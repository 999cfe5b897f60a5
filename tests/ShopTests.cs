/*
 * Checks the coin, gem and extras shops: rows built from prices, purchases that credit nothing
 * until OpenIAB.SetPaid(true), and labels that follow the player's balances. The generic helper
 * reaches the coin and gem windows' fields by name through reflection, so a renamed field fails at
 * run time rather than at compile time.
 */
using System;
using System.Reflection;
using OnePF;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Opens a shop with a wheel bonus of 10%, checks its rows, then buys the top row unpaid and
	/// paid; owned reads what the player has of the shop's goods.
	/// </summary>
	void AssertShopSells<TWindow, TLine>(EGameWindow type, int rows, string shown, Func<float> owned)
		where TWindow : WindowBase where TLine : BuyWindowLine
	{
		World.player.wheel_purchase_bonus = 10;
		TWindow prefab = Prefab<TWindow>();
		UIGrid grid = Child<UIGrid>(prefab.gameObject, "Grid");
		TLine line = Child<TLine>(grid.gameObject, "Line");
		line.labelCount = Child<UILabel>(line.gameObject, "Count");
		line.labelCost = Child<UILabel>(line.gameObject, "Cost");
		typeof(TWindow).GetField("gridCosts").SetValue(prefab, grid);
		typeof(TWindow).GetField("blankLine").SetValue(prefab, line.transform);
		typeof(TWindow).GetField("labelBonusPercent").SetValue(prefab, Child<UILabel>(prefab.gameObject, "Percent"));
		typeof(TWindow).GetField("wheelBonus").SetValue(prefab, Child<Transform>(prefab.gameObject, "WheelBonus"));

		TWindow window = (TWindow)ScreenManager.ShowWindow(type, null);
		// One second lets the window fill its grid before the rows are counted.
		Engine.Run(1f);
		// The grid is read back from the shown window, not from the prefab.
		grid = (UIGrid)typeof(TWindow).GetField("gridCosts").GetValue(window);
		// Passing false counts only active lines.
		TLine[] lines = grid.GetComponentsInChildren<TLine>(false);
		Assert.Equal(rows, lines.Length);
		Assert.Equal("price_20", lines[0].name);
		// The price_20 row must sit above the second row, so the rows run from the top down.
		Assert.True(lines[0].transform.localPosition.y > lines[1].transform.localPosition.y);
		// A wheel_purchase_bonus of 10 must read "+10%".
		Assert.Equal("+10%", ((UILabel)typeof(TWindow).GetField("labelBonusPercent").GetValue(window)).text);
		Assert.Equal(shown, lines[0].labelCount.text);
		Assert.Equal("$0.99", lines[0].labelCost.text);

		// The unpaid purchase is reported as failed and credits nothing; after SetPaid(true), the
		// same row credits exactly the shown count, bonus included.
		lines[0].SendMessage("OnClick");
		Assert.Equal(0f, owned());
		OpenIAB.SetPaid(true);
		lines[0].SendMessage("OnClick");
		Assert.Equal(float.Parse(shown), owned());
		// A frame later the bought row is destroyed, yet the grid again holds the same number of
		// rows, so the rows were rebuilt.
		Engine.Step(1f / 30f);
		Assert.True(lines[0] == null);
		Assert.Equal(rows, grid.GetComponentsInChildren<TLine>(false).Length);
	}

	[Fact]
	public void CoinShopSellsCoinsWithTheWheelBonus()
	{
		// "11000" and "11" are the top rows' counts with the 10% bonus included.
		AssertShopSells<Window_BuyCoins, BuyWindowLine>(EGameWindow.wnd_add_found, 3, "11000", () => World.player.monets);
	}

	[Fact]
	public void GemShopSellsGemsWithTheWheelBonus()
	{
		AssertShopSells<Window_BuyGems, BuyGemsWindowLine>(EGameWindow.wnd_add_gems, 2, "11", () => World.player.crystals_count);
	}

	[Fact]
	public void ExtraShopSellsExtrasAndItsLabelsFollow()
	{
		Window_ExtraShop prefab = Prefab<Window_ExtraShop>();
		prefab.labelWildCount = Child<UILabel>(prefab.gameObject, "Wild");
		prefab.labelScatterCount = Child<UILabel>(prefab.gameObject, "Scatter");
		prefab.labelBonusCount = Child<UILabel>(prefab.gameObject, "Bonus");
		// m_Prices is private, hence the NonPublic flag.
		FieldInfo prices = typeof(Window_ExtraShop).GetField("m_Prices", BindingFlags.Instance | BindingFlags.NonPublic);
		prices.SetValue(prefab, new[] { Child<UILabel>(prefab.gameObject, "P0"), Child<UILabel>(prefab.gameObject, "P1"), Child<UILabel>(prefab.gameObject, "P2") });
		World.player.extra_wild_count = 3;
		Window_ExtraShop window = (Window_ExtraShop)ScreenManager.ShowWindow(EGameWindow.wnd_shop, null);
		Engine.Step(1f / 30f);
		Assert.Equal(new[] { "$2.99", "$0.99", "$1.99" }, Array.ConvertAll((UILabel[])prices.GetValue(window), label => label.text));
		Assert.Equal("3", window.labelWildCount.text);

		window.SendMessage("buy_wild");
		Assert.Equal("3", window.labelWildCount.text);
		OpenIAB.SetPaid(true);
		window.SendMessage("buy_wild");
		window.SendMessage("buy_scatter");
		window.SendMessage("buy_bonus");
		// Starting from 3 wilds, one paid wild purchase gives 13, so it adds 10; scatters and
		// bonuses start at 0 and reach 10 and 5.
		Assert.Equal("13", window.labelWildCount.text);
		Assert.Equal("10", window.labelScatterCount.text);
		Assert.Equal("5", window.labelBonusCount.text);
	}
}
