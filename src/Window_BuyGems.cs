/*
 * Shows one grid row per gem price from the price manager and rebuilds the rows whenever
 * Player.onPurchase fires. Start parks and hides the template row, subscribes, and builds the
 * first list. Each rebuild destroys the existing grid rows before cloning the template once per
 * price. If the player has a wheel purchase bonus, showing the window pops in a "+N%" badge and
 * then starts every row's bonus animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class Window_BuyGems : WindowBase
{		
	public UIGrid gridCosts;
	public Transform blankLine;	
	public UILabel labelBonusType;
	public UILabel labelBonusPercent;
	public Transform wheelBonus;
	[SerializeField] BuyGemsWindowLine[] lines;
	
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_add_gems;
	}
	
	internal override bool CanShowBanner()
	{
		return true;
	}
	
	void Start()
	{
		// The template must sit outside gridCosts, or the rebuild's search for BuyGemsWindowLine
		// under the grid would find and destroy it.
		blankLine.transform.parent = transform;
		blankLine.gameObject.SetActiveRecursively(false);
		Player.onPurchase += InitCosts;
		
		InitCosts(string.Empty);
	}
	
	public override void OnWindowShow()
	{
		base.OnWindowShow();
		if (World.player.wheel_purchase_bonus > 0)
		{
			wheelBonus.gameObject.SetActiveRecursively(false);
			wheelBonus.gameObject.SetActiveRecursively(true);
			// A bonus of 25 gives the text "+25%".
			labelBonusPercent.text = "+" + World.player.wheel_purchase_bonus.ToString() + "%";
			TweenScale tween  = TweenScale.Begin(wheelBonus.gameObject, 0.2f, Vector3.one);
		    tween.method = UITweener.Method.EaseIn;
		    tween.eventReceiver = gameObject;
		    tween.callWhenFinished = "OnShowWheelBonusFinished";
			SoundManager.PlayFX("cash");
		}
	}
	
	void OnShowWheelBonusFinished()
	{
		// Passing true includes inactive rows, so rows that are switched off still animate.
		BuyGemsWindowLine[] lines = gridCosts.gameObject.GetComponentsInChildren<BuyGemsWindowLine>(true);
		foreach (BuyGemsWindowLine line in lines)
		{
			line.AnimateBonus();
		}
	}
	
	void InitCosts(string sku)
	{
		BuyGemsWindowLine[] lines_destroy = gridCosts.gameObject.GetComponentsInChildren<BuyGemsWindowLine>(true);
		for (int i = 0; i < lines_destroy.Length; i++)
		{
			lines_destroy[i].gameObject.SetActiveRecursively(false);
			Destroy(lines_destroy[i].gameObject);
		}
		
		Dictionary<string, Price> products = World.priceManager.GetPriceByType(Price.EPriceType.gems);
		int i2 = 0;
		foreach (KeyValuePair<string, Price> product in products)
		{
			GameObject gameobj = (GameObject)Instantiate(blankLine.gameObject);
			gameobj.SetActiveRecursively(true);
			gameobj.transform.parent = gridCosts.transform;
			gameobj.transform.localScale = Vector3.one;
			gameobj.transform.localPosition = Vector3.zero;
			// For three prices the rows are named price_20, price_19 and price_18, zero-padded to
			// two digits.
			gameobj.name = "price_" + (20 - i2).ToString().PadLeft(2, '0');
			
			BuyGemsWindowLine line = gameobj.GetComponent<BuyGemsWindowLine>();
			line.Init(product.Value, product.Key);		
			i2++;
		}		
		gridCosts.repositionNow = true;
	}
	
	void InitCosts_WP8()
	{
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i].gameObject.SetActiveRecursively(false);
			Destroy(lines[i].gameObject);
		}
		
		Dictionary<string, Price> products = World.priceManager.GetPriceByType(Price.EPriceType.gems);
		int i2 = 0;
		foreach (KeyValuePair<string, Price> product in products)
		{
			GameObject gameobj = (GameObject)Instantiate(blankLine.gameObject);
			gameobj.SetActiveRecursively(true);
			gameobj.transform.parent = gridCosts.transform;
			gameobj.transform.localScale = Vector3.one;
			gameobj.transform.localPosition = Vector3.zero;
			gameobj.name = "price_" + (20 - i2).ToString().PadLeft(2, '0');
			
			BuyGemsWindowLine line = gameobj.GetComponent<BuyGemsWindowLine>();
			line.Init_WP8 (product.Value, product.Key);
			i2++;
		}		
		gridCosts.repositionNow = true;
	}
	
	void OnDestroy()
	{
		// Player.onPurchase is reached through the type, so without this the handler would stay
		// hooked after the window is destroyed.
		Player.onPurchase -= InitCosts;
	}
}
