/*
 * Announces a level-up. Start fills in the level, a localized features text with the level's max
 * lines and max bet, and the bonus amount. Each OnWindowShow credits that bonus to the player and
 * plays a sound.
 */
using UnityEngine;

public class Window_LevelUp : WindowBase
{
	public UILabel labelLevel;
	public UILabel labelText;
	public UILabel labelBonus;
	
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_level_up;
	}
	
	internal override bool CanShowBanner()
	{
		return true;
	}
	
	void Start()
	{
		int level = World.player.get_level();
		string txt = Localization.instance.Get("lbl_new_lvl_features1");
		// The second feature line is added only while the level's max bet is 25 or less.
		if (GameData.max_bet(level) <= 25)
			txt += Localization.instance.Get("lbl_new_lvl_features2");
		
		txt = txt.Replace("&max_lines", GameData.max_lines(level).ToString());
		txt = txt.Replace("&max_bet", GameData.max_bet(level).ToString());	

		if (labelLevel != null)
			labelLevel.text = level.ToString();
		
		if (labelText != null)
			labelText.text = txt;
		
		if (labelBonus != null)
			labelBonus.text = "+" + GameData.levelup_bonus(level).ToString() + " " + Localization.instance.Get("lbl_coins");
	}
	
	public override void OnWindowShow()
	{
		base.OnWindowShow();
		int level = World.player.get_level();
		float levelUpBonus = GameData.levelup_bonus(level);
		World.player.update_monets(levelUpBonus);
		SoundManager.PlayFX("cash");
	}
}
