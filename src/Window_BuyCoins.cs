/*
 * Shows one grid row per coin price from the price manager and rebuilds the rows after every
 * purchase event. Start hides the template row, hooks InitCosts to Player.onPurchase and builds
 * the first list. A rebuild destroys the grid's rows, clones the template once per price and has
 * the grid lay them out again. With a wheel purchase bonus above zero, showing the window scales
 * in a badge, and when that tween ends every row plays its bonus animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class Window_BuyCoins : WindowBase
{		
	public UIGrid gridCosts;
	public Transform blankLine;	
	public UILabel labelBonusType;
	public UILabel labelBonusPercent;
	public Transform wheelBonus;
	/// <summary>
	/// Serialized rows that InitCosts_WP8 destroys before it builds new ones, instead of searching
	/// the grid.
	/// </summary>
	[SerializeField] BuyWindowLine[] lines;
	
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_add_found;
	}
	
	internal override bool CanShowBanner()
	{
		return true;
	}
	
	void Start()
	{
		// Moving the template out of gridCosts stops InitCosts from destroying it, since InitCosts
		// destroys every BuyWindowLine under the grid.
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
			// Switching the badge off and on again runs its OnDisable and OnEnable before the
			// scale tween starts.
			wheelBonus.gameObject.SetActiveRecursively(true);
			labelBonusPercent.text = "+" + World.player.wheel_purchase_bonus.ToString() + "%";
			TweenScale tween  = TweenScale.Begin(wheelBonus.gameObject, 0.2f, Vector3.one);
		    tween.method = UITweener.Method.EaseIn;
		    tween.eventReceiver = gameObject;
		    // The callback is found by this method name, so renaming OnShowWheelBonusFinished
		    // breaks it without a compile error.
		    tween.callWhenFinished = "OnShowWheelBonusFinished";
			SoundManager.PlayFX("cash");
		}
	}
	
	void OnShowWheelBonusFinished()
	{
		BuyWindowLine[] lines = gridCosts.gameObject.GetComponentsInChildren<BuyWindowLine>(true);
		foreach (BuyWindowLine line in lines)
		{
			line.AnimateBonus();
		}
	}
	
	void InitCosts(string sku)
	{
		BuyWindowLine[] lines_destroy = gridCosts.gameObject.GetComponentsInChildren<BuyWindowLine>(true);
		for (int i = 0; i < lines_destroy.Length; i++)
		{
			// Destroy only takes effect at the end of the frame, so the old rows are deactivated
			// first to vanish at once.
			lines_destroy[i].gameObject.SetActiveRecursively(false);
			Destroy(lines_destroy[i].gameObject);
		}
		
		Dictionary<string, Price> products = World.priceManager.GetPriceByType(Price.EPriceType.coins);
		int i2 = 0;
		foreach (KeyValuePair<string, Price> product in products)
		{
			GameObject gameobj = (GameObject)Instantiate(blankLine.gameObject);
			gameobj.SetActiveRecursively(true);
			gameobj.transform.parent = gridCosts.transform;
			gameobj.transform.localScale = Vector3.one;
			gameobj.transform.localPosition = Vector3.zero;
			// Names count down from the first product: the first row is price_20, the second
			// price_19 and the eleventh price_10.
			gameobj.name = "price_" + (20 - i2).ToString().PadLeft(2, '0');
			
			BuyWindowLine line = gameobj.GetComponent<BuyWindowLine>();
			line.Init (product.Value, product.Key);
			i2++;
		}		
		gridCosts.repositionNow = true;
	}
	
	void InitCosts_WP8()
	{
		UnityEngine.Debug.Log("======================== lines.Length " + lines.Length + " " + OpenIABSlots.formatted_prices.Count);
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i].gameObject.SetActiveRecursively(false);
			Destroy(lines[i].gameObject);
		}
		
		Dictionary<string, Price> products = World.priceManager.GetPriceByType(Price.EPriceType.coins);
		int i2 = 0;
		foreach (KeyValuePair<string, Price> product in products)
		{
			GameObject gameobj = (GameObject)Instantiate(blankLine.gameObject);
			gameobj.SetActiveRecursively(true);
			gameobj.transform.parent = gridCosts.transform;
			gameobj.transform.localScale = Vector3.one;
			gameobj.transform.localPosition = Vector3.zero;
			gameobj.name = "price_" + (20 - i2).ToString().PadLeft(2, '0');
			
			BuyWindowLine line = gameobj.GetComponent<BuyWindowLine>();
			line.Init_WP8 (product.Value, product.Key);
			i2++;
		}		
		gridCosts.repositionNow = true;
	}
	
	void OnDestroy()
	{
		Player.onPurchase -= InitCosts;
	}
}
