/*
 * Runs a pick-a-box bonus. Init fills the boxes with a shuffled set of coin, wild, scatter and gem
 * rewards and fades the closed boxes in. The first click disables every box collider. After 1 s
 * all boxes reveal their bonus, and 3 s later the window hides.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Window_GameBox : WindowBase
{
	public BoxItemController[] boxes;
	public AudioClip clickSound;
	public float volume = 1.0f;
	public float pitch = 1.0f;
	
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_bonus_game_box;
	}
	
	internal override bool CanShowBanner()
	{
		return true;
	}
	
	public override void Init(object init_params)
	{
		InitGame();
	}

	void InitGame()
	{
		GenerateBonuses();
		for (int i = 0; i < boxes.Length; i++) 
		{
			boxes[i].texture_close_box.alpha = 0.01f;
			boxes[i].texture_open_box.alpha = 0.01f;
			TweenAlpha.Begin(boxes[i].texture_close_box.gameObject, 1f, 1f);
		}
	}

	public void OnClickBox(BoxItemController box)
	{
		for (int i = 0; i < boxes.Length; i++) 
		{
        	boxes[i].box_collider.enabled = false;
		}

		if (SoundManager.enable_sound)
			NGUITools.PlaySound(clickSound, volume, pitch);
		StartCoroutine(WaitAndShowOthers());
	}

	IEnumerator WaitAndShowOthers()
	{
		yield return new WaitForSeconds(1f);
		for (int i = 0; i < boxes.Length; i++) 
		{
			boxes[i].ShowBonus(false);
		}
		
		yield return new WaitForSeconds(3f);
		hide();
		yield return 0;
	}
	
	void GenerateBonuses()
	{
		// With last_bet 2 and last_bet_lines 20 the product is 40, so the coin boxes hold 160, 320
		// and 480.
		float bet = World.player.last_bet * World.player.last_bet_lines;
		List<BoxBonus> bonuses = new List<BoxBonus>();
		bonuses.Add(new BoxBonus(EBonusType.coins, bet * 4f));
		bonuses.Add(new BoxBonus(EBonusType.coins, bet * 8f));
		bonuses.Add(new BoxBonus(EBonusType.coins, bet * 12f));
		
		// Integer Random.Range excludes its upper end, so wild and scatter get 10 to 50 and gems
		// get 5 to 15.
		bonuses.Add(new BoxBonus(EBonusType.wild, Random.Range(10, 51)));
		bonuses.Add(new BoxBonus(EBonusType.scatter, Random.Range(10, 51)));
		bonuses.Add(new BoxBonus(EBonusType.gems, Random.Range(5, 16)));
		
		bonuses = Randomize(bonuses);
		
		for (int i = 0; i < boxes.Length; i++) 
		{
			// Exactly six bonuses are made, so boxes may have at most six entries.
			boxes[i].Init(bonuses[i]);
		}
	}
	
	List<BoxBonus> Randomize(List<BoxBonus> list)
	{
		List<BoxBonus> res = new List<BoxBonus>();
		// Each pass draws a random remaining item until the input is empty, so the caller's list
		// is consumed.
		while (list.Count > 0) 
		{
			int index = Random.Range(0, list.Count);
			res.Add(list[index]);
			list.RemoveAt(index);
		}
		return res;
	}
	
	public override void OnBack()
	{
	}
}
