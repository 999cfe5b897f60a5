/*
 * Checks the card-guessing bonus window and the free-spin award window. Each test builds a prefab,
 * opens it with a list of reel symbols whose length sets the stake or award, and then advances
 * Engine time. With a bet of 5 on 20 lines, 3 symbols give a stake of 100, 4 give 200 and 5 give
 * 400.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CardTests : GameTest
{
	/// <summary>
	/// The order matches the cardsSprites indices that Dealt returns, so suits[Dealt(...)] always
	/// names the dealt suit.
	/// </summary>
	static readonly string[] suits = { "OnClickDiamond", "OnClickLeaf", "OnClickHeart", "OnClickClover" };

	Window_GameCard OpenCards(object init_params)
	{
		Window_GameCard prefab = Prefab<Window_GameCard>();
		prefab.cardsSprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		prefab.cards = new GameObject[5];
		for (int i = 0; i < prefab.cards.Length; i++)
		{
			prefab.cards[i] = Child<Animator>(prefab.gameObject, "Card" + i).gameObject;
			Child<Transform>(prefab.cards[i], "Back");
			Child<SpriteRenderer>(prefab.cards[i], "Front");
		}
		prefab.starsParticles = Child<Transform>(prefab.gameObject, "Stars").gameObject;
		prefab.coinsParticles = Child<Transform>(prefab.gameObject, "Coins").gameObject;
		prefab.winAmountLabel = Child<UILabel>(prefab.gameObject, "Win");
		prefab.x2AmountLabel = Child<UILabel>(prefab.gameObject, "X2");
		prefab.x4AmountLabel = Child<UILabel>(prefab.gameObject, "X4");
		prefab.betTimesLabel = Child<UILabel>(prefab.gameObject, "BetTimes");
		return (Window_GameCard)ScreenManager.ShowWindow(EGameWindow.wnd_bonus_game_card, init_params);
	}

	Window_FreeSpinAnimation OpenFreeSpins(object init_params)
	{
		Window_FreeSpinAnimation prefab = Prefab<Window_FreeSpinAnimation>();
		prefab.frame_material = new Material(Shader.Find("frame"));
		prefab.star_material = new Material(Shader.Find("star"));
		prefab.target = Child<Transform>(prefab.gameObject, "Target");
		return (Window_FreeSpinAnimation)ScreenManager.ShowWindow(EGameWindow.wnd_free_spin_animation, init_params);
	}

	static List<UIBarabanSprite> Symbols(int count)
	{
		List<UIBarabanSprite> symbols = new List<UIBarabanSprite>();
		for (int i = 0; i < count; i++)
			symbols.Add(new GameObject("Symbol" + i).AddComponent<UIBarabanSprite>());
		return symbols;
	}

	/// <summary>The index in cardsSprites of the card now dealt: 0 diamond, 1 leaf, 2 heart, 3 clover.</summary>
	static int Dealt(Window_GameCard window, int card)
	{
		// Child 1 is the "Front" renderer, because OpenCards adds "Back" first.
		return Array.IndexOf(window.cardsSprites, window.cards[card].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void RightGuessesMultiplyTheStakeAndTheFifthPays()
	{
		Window_GameCard window = OpenCards(Symbols(4));
		Assert.Equal("200", window.winAmountLabel.text);
		// Guessing the exact suit multiplies the stake by four, turning 200 into 800.
		window.SendMessage(suits[Dealt(window, 0)]);
		Engine.Run(2.1f);
		Assert.Equal(800f, window.winAmount);
		Assert.Equal("800", window.winAmountLabel.text);
		for (int card = 1; card < 5; card++)
		{
			// Even indices (diamond, heart) are red and odd ones (leaf, clover) black, so every
			// guess is right and doubles the stake: 800 × 2^4 = 12800.
			window.SendMessage(Dealt(window, card) % 2 == 0 ? "OnClickRed" : "OnClickBlack");
			Engine.Run(2.1f);
		}
		Assert.Equal(12800f, window.winAmount);
		// Nothing is paid while the window is still animating; the winnings land within the next 5
		// s, as the window closes.
		Assert.Equal(0f, World.player.monets);
		Engine.Run(5f);
		Assert.Equal(12800f, World.player.monets);
		Assert.True(window == null);
	}

	[Fact]
	public void WrongGuessCountsTheStakeDownAndPaysNothing()
	{
		Window_GameCard window = OpenCards(Symbols(5));
		Assert.Equal("400", window.winAmountLabel.text);
		// This picks the opposite colour to the dealt card, so the guess is always wrong.
		window.SendMessage(Dealt(window, 0) % 2 == 0 ? "OnClickBlack" : "OnClickRed");
		Engine.Run(1.9f);
		// The stake label has counted down to 0 by 1.9 s, and by 2.9 s the window is gone with no
		// coins paid.
		Assert.Equal("0", window.winAmountLabel.text);
		Engine.Run(1f);
		Assert.True(window == null);
		Assert.Equal(0f, World.player.monets);
	}

	[Fact]
	public void TakeWinPaysTheStakeAfterFiveSeconds()
	{
		Window_GameCard window = OpenCards(Symbols(3));
		window.take_win();
		// The stake of 100 for three symbols is paid between 4.9 and 5.1 s after take_win.
		Engine.Run(4.9f);
		Assert.Equal(0f, World.player.monets);
		Engine.Run(0.2f);
		Assert.Equal(100f, World.player.monets);
		Assert.True(window == null);
	}

	[Fact]
	public void FreeSpinAwardTurnsFramesToStarsThenAddsSpins()
	{
		Window_FreeSpinAnimation window = OpenFreeSpins(Symbols(3));
		Engine.Run(0.9f);
		// Passing true also finds inactive children: three symbols yield three stars, each using
		// star_material.
		UITexture[] stars = window.GetComponentsInChildren<UITexture>(true);
		Assert.Equal(3, stars.Length);
		Assert.All(stars, star => Assert.Same(window.star_material, star.material));
		Assert.Equal(0, World.player.free_spins_count);
		// Three symbols add 4 free spins, which are credited between 0.9 s and 1.9 s.
		Engine.Run(1f);
		Assert.Equal(4, World.player.free_spins_count);
		Assert.True(window == null);
	}

	[Fact]
	public void WindowsCloseAtOnceWithoutASymbolList()
	{
		// A string and a null both count as no symbol list, so both windows close within one frame
		// and award nothing.
		Window_GameCard cards = OpenCards("no symbols");
		Window_FreeSpinAnimation spins = OpenFreeSpins(null);
		Engine.Step(1f / 30f);
		Assert.True(cards == null);
		Assert.True(spins == null);
		Engine.Run(2f);
		Assert.Equal(0, World.player.free_spins_count);
	}
}
