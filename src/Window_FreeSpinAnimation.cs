/*
 * Plays the free-spin award for the reel symbols passed to Init. For each symbol it fades in a
 * frame at that symbol's spot, grows it, then swaps it to a star that flies to target.
 * GenerateSprites paces these steps with timed waits, while OnEndScale takes over each sprite when
 * its scale tween ends. After the stars launch it credits the spins, fades the sprites and hides
 * the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Window_FreeSpinAnimation : WindowBase
{
	public Material frame_material;
	public Material star_material;
	public Transform target;
	List<UITexture> sprites = new List<UITexture>();
	int freespinsCount = 0;
	
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_free_spin_animation;
	}
	
	public override void Init(object init_params)
	{
		if (init_params == null || !(init_params is List<UIBarabanSprite>)) 
		{
			hide();	
			return;
		} 
		
		List<UIBarabanSprite> list = (List<UIBarabanSprite>)init_params;
		// 3, 4 or 5 symbols award 4, 8 or 16 spins; any other count leaves freespinsCount
		// unchanged.
		switch (list.Count) {
			case 3:
				freespinsCount = 4;
				break;
			case 4:
				freespinsCount = 8;
				break;
			case 5:
				freespinsCount = 16;
				break;
		}
		StartCoroutine(GenerateSprites(list));
		SoundManager.PlayFX("sfx_alchemy_game_over");
	}

	IEnumerator GenerateSprites(List<UIBarabanSprite> list)
	{
		for (int i = 0; i <list.Count; i++)		
		{
			UIBarabanSprite sprite = list[i];
			CloneAndStartAnimation(i, list.Count, sprite);
		}
		
		yield return new WaitForSeconds(0.3f);
		ScaleToMinimum();
		
		// The spins are credited 1.3 s after the start. The stars launched at 0.8 s are still
		// flying then, since their move lasts 0.8 s. With no player this step is skipped but the
		// animation still ends.
		yield return new WaitForSeconds(1f);
		if (World.player != null)
		{
			World.player.free_spins_count += freespinsCount;
		}
		
		HideSprites();
		
		yield return new WaitForSeconds(0.4f);
		
		hide();
		yield return 0;
	}
	
	void CloneAndStartAnimation(int index, int total, UIBarabanSprite sprite)
	{
		if (sprite == null)
			return;
		
		// The symbol's world position is turned into this window's local space so the frame
		// appears over it, then z is raised by one.
		Vector3 startPos = transform.InverseTransformPoint(sprite.transform.position);
		Vector3 targetPos = GetFinishPosition(index, total);
		
		UITexture frame = NGUITools.AddWidget<UITexture>(gameObject);
		frame.material = frame_material;
		startPos.z += 1;
		frame.transform.localPosition = startPos;
		frame.MakePixelPerfect();
		frame.alpha = 0.0f;
		TweenAlpha.Begin(frame.gameObject, 0.2f, 1f);
		sprites.Add(frame);		
	}
	
	void ScaleToMinimum()
	{
		foreach (UITexture sprite in sprites) 
		{
			TweenScale tween = TweenScale.Begin(sprite.gameObject, 0.5f, new Vector3(40, 40, 1));
			tween.OnEndTweenAction = OnEndScale;
		}
	}
	
	void CreateAndShowLabel()
	{
		UILabel label = NGUITools.AddWidget<UILabel>(gameObject);
		label.font = World.GameFont;
		label.transform.localScale = Vector3.one;
		label.text = "FREE SPINS: +" + freespinsCount.ToString();
		TweenScale.Begin(label.gameObject, 0.3f, new Vector3(60, 80, 1));
		StartCoroutine(ShowEndHideLabel(label));
	}
	
	IEnumerator ShowEndHideLabel(UILabel label)
	{
		// The label stays for 1.5 s, fades for 0.3 s and is destroyed as that fade ends.
		yield return new WaitForSeconds(1.5f);
		TweenAlpha.Begin(label.gameObject, 0.3f, 0);
		Destroy(label.gameObject, 0.3f);
		yield return 0;
	}

	void OnEndScale(UITweener sender)
	{
		UITexture texture = sender.gameObject.GetComponent<UITexture>();
		texture.material = star_material;
		texture.MakePixelPerfect();
		Vector3 currentPos = sender.transform.localPosition;
		// The star ends 2 lower on z than the symbol: +1 at creation, -3 here.
		currentPos.z -= 3;
		sender.transform.localPosition = currentPos;
		TweenPosition.Begin(sender.gameObject, 0.8f, target.localPosition);
	}
	
	void HideSprites()
	{
		foreach (UITexture sprite in sprites) 
		{
			TweenAlpha.Begin(sprite.gameObject, 0.4f, 0);
			Destroy(sprite.gameObject, 0.8f);
		}
	}
	
	Vector3 GetFinishPosition(int index, int total)
	{
		// Centres total slots 170 apart around x=0: with 3, indexes 0, 1 and 2 give -170, 0 and
		// 170.
		float x = -(170 * total) * 0.5f + 85 + 170 * index;
		return new Vector3(x, 0, 0);
	}
	
	/// <summary>
	/// Empty override: the back action does nothing for this window.
	/// </summary>
	public override void OnBack()
	{
	}
}
