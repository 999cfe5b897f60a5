using System;

/// <summary>
/// The player's counts: coins, gems, extra symbols, free spins and level, and the last bet that the
/// reels set.
/// </summary>
public abstract class Player
{
	public delegate void PurchaseEvent(string sku);
	public delegate void ExtraMarksCountEvent(EExtraMarkType mark_type, int count);

	/// <summary>
	/// Raised after a bought product has been credited.
	/// </summary>
	public static event PurchaseEvent onPurchase;
	public static event ExtraMarksCountEvent onExtraMarksCountChanged;

	public float monets = 0;
	public int crystals_count = 0;
	public int extra_wild_count = 0;
	public int extra_scatter_count = 0;
	public int extra_bonus_count = 0;
	public int free_spins_count = 0;
	/// <summary>
	/// Percent that bought coins and gems get on top, won on the wheel.
	/// </summary>
	public int wheel_purchase_bonus = 0;
	public int level = 1;
	public int last_bet = 0;
	public int last_bet_lines = 0;

	/// <summary>
	/// Readies the player and hands it back through on_inited.
	/// </summary>
	public abstract void init(EventHandler on_inited);

	public int get_level()
	{
		return level;
	}

	public int get_last_bet()
	{
		return last_bet;
	}

	public int get_last_bet_lines()
	{
		return last_bet_lines;
	}

	public void update_monets(float count)
	{
		monets += count;
	}

	public void update_crystals_count(int count)
	{
		crystals_count += count;
	}

	public void update_extra_wild_count(int count)
	{
		extra_wild_count += count;
		extra_marks_changed(EExtraMarkType.wild, extra_wild_count);
	}

	public void update_extra_scatter_count(int count)
	{
		extra_scatter_count += count;
		extra_marks_changed(EExtraMarkType.scatter, extra_scatter_count);
	}

	public void update_extra_bonus_count(int count)
	{
		extra_bonus_count += count;
		extra_marks_changed(EExtraMarkType.bonus, extra_bonus_count);
	}

	void extra_marks_changed(EExtraMarkType mark_type, int count)
	{
		if (onExtraMarksCountChanged != null)
			onExtraMarksCountChanged(mark_type, count);
	}

	/// <summary>
	/// What count bought coins or gems come to with the wheel bonus.
	/// </summary>
	public float with_wheel_bonus(int count)
	{
		return count * (100 + wheel_purchase_bonus) / 100f;
	}

	/// <summary>
	/// Credits a bought product: coins and gems with the wheel bonus, extras by count.
	/// </summary>
	public void on_purchase(string sku, Price price)
	{
		switch (price.type)
		{
			case Price.EPriceType.coins:
				update_monets(with_wheel_bonus(price.count));
				break;
			case Price.EPriceType.gems:
				update_crystals_count((int)with_wheel_bonus(price.count));
				break;
			case Price.EPriceType.wild:
				update_extra_wild_count(price.count);
				break;
			case Price.EPriceType.scatter:
				update_extra_scatter_count(price.count);
				break;
			case Price.EPriceType.bonus:
				update_extra_bonus_count(price.count);
				break;
		}
		if (onPurchase != null)
			onPurchase(sku);
	}
}
