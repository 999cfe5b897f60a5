/*
 * Runs a double-up card game for 3, 4 or 5 matched reel symbols. Init sets the starting win from
 * the bet and deals a random face to the first card. Each pick starts WaitAndShowCard, which flips
 * the card and compares its sprite with the guess. A right colour pays x2 and a right suit x4, and
 * the card moves aside for the next one; a miss counts the win down to zero and closes without
 * paying. take_win credits the amount, whether chosen by the player or reached after the fifth
 * card.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Window_GameCard : WindowBase
{
	private enum ECardBet
	{
		Black, Red, Diamond, Leaf, Heart, Clover
	}
	
	public delegate void Event ();
	/// <summary>
	/// Raised at reveal start and end, and read by other code that may block input; with no
	/// subscriber nothing happens.
	/// </summary>
	public static event Event OnStartRevealEvent = delegate { };
	/// <summary>
	/// Raised only when a won card is put aside and the next card is dealt, not after a loss or the
	/// fifth card. The empty delegates allow raising without a null check.
	/// </summary>
	public static event Event OnFinishRevealEvent = delegate { };

	/// <summary>
	/// &amp;bet_times is replaced with the number of cards left; [00ffff] and [-] are NGUI colour
	/// tags.
	/// </summary>
	private const string betString = "Bet up to [00ffff]&bet_times[-] times";
	
	public AudioClip clickSound;
	public Sprite[] cardsSprites;
	SpriteRenderer cardFront;
	Animator cardAnimator;

	public GameObject[] cards;
	public GameObject starsParticles;
	public GameObject coinsParticles;
	public UILabel winAmountLabel;
	public UILabel x2AmountLabel;
	public UILabel x4AmountLabel;
	public UILabel betTimesLabel;
	/// <summary>
	/// The current stake, doubled or quadrupled on each correct guess and paid by take_win_delay.
	/// </summary>
	public float winAmount;
	int cardIndex = 0;
	bool isLose = false;
	public float volume = 1.0f;
	public float pitch = 1.0f;
	
	public override EGameWindow GetWindowType()
	{
		return EGameWindow.wnd_bonus_game_card;
	}
	
	internal override bool CanShowBanner()
	{
		return true;
	}

	public override void Init(object init_params)
	{
		if (init_params == null || !(init_params is List<UIBarabanSprite>)) 
		{
			hide();	
			return;
		} 

		InitGame(init_params as List<UIBarabanSprite>);
	}

	void InitGame(List<UIBarabanSprite> init_params)
	{
		cardAnimator = cards[0].GetComponent<Animator>();
		// Child index 1 of each card must carry the SpriteRenderer for its face.
		cardFront = cards[0].transform.GetChild(1).GetComponent<SpriteRenderer>();
		cardFront.sprite = cardsSprites[Random.Range(0, cardsSprites.Length)];
		
		float bet = World.player.last_bet * World.player.last_bet_lines;
		// A total bet of 50 with 4 symbols gives 100, with labels 100, 200 and 400. Any other
		// count keeps the previous winAmount.
		switch (init_params.Count) {
			case 3:
				winAmount = bet;
				break;
			case 4:
				winAmount = bet * 2f;
				break;
			case 5:
				winAmount = bet * 4f;
				break;
		}
		winAmountLabel.text = winAmount.ToString();
		x2AmountLabel.text = (winAmount*2f).ToString();
		x4AmountLabel.text = (winAmount*4f).ToString();
		betTimesLabel.text = betString.Replace("&bet_times", (cards.Length - cardIndex).ToString());
	}
	
	public void  OnClickRed()
	{
		if (SoundManager.enable_sound)
			NGUITools.PlaySound(clickSound, volume, pitch);
        StartCoroutine(WaitAndShowCard(ECardBet.Red));
	}

	public void  OnClickBlack()
	{
		if (SoundManager.enable_sound)
			NGUITools.PlaySound(clickSound, volume, pitch);
        StartCoroutine(WaitAndShowCard(ECardBet.Black));
	}

	public void  OnClickDiamond()
	{
		if (SoundManager.enable_sound)
			NGUITools.PlaySound(clickSound, volume, pitch);
        StartCoroutine(WaitAndShowCard(ECardBet.Diamond));
	}
	
	public void  OnClickLeaf()
	{
		if (SoundManager.enable_sound)
			NGUITools.PlaySound(clickSound, volume, pitch);
        StartCoroutine(WaitAndShowCard(ECardBet.Leaf));
	}
	
	public void  OnClickHeart()
	{
		if (SoundManager.enable_sound)
			NGUITools.PlaySound(clickSound, volume, pitch);
        StartCoroutine(WaitAndShowCard(ECardBet.Heart));
	}

	public void  OnClickClover()
	{
		if (SoundManager.enable_sound)
			NGUITools.PlaySound(clickSound, volume, pitch);
        StartCoroutine(WaitAndShowCard(ECardBet.Clover));
	}
	
	
	void winX2()
	{
		starsParticles.SetActive(true);
		SoundManager.PlayFX("double_win");
		// The label counts up from the old amount to the new one over 0.8 s, then winAmount and
		// the x2/x4 previews follow. For example, 100 becomes 200 with previews of 400 and 800.
		TweenValue.BeginUILabel(winAmountLabel.gameObject, winAmountLabel.transform, 0.8f, winAmount, winAmount*2f, "{0:0}");
		winAmount = winAmount*2f;
		x2AmountLabel.text = (winAmount*2f).ToString();
		x4AmountLabel.text = (winAmount*4f).ToString();
	}
	void winX4()
	{
		starsParticles.SetActive(true);
		SoundManager.PlayFX("double_win");
		TweenValue.BeginUILabel(winAmountLabel.gameObject, winAmountLabel.transform, 0.8f, winAmount, winAmount*4f, "{0:0}");
		winAmount = winAmount*4f;
		x2AmountLabel.text = (winAmount*2f).ToString();
		x4AmountLabel.text = (winAmount*4f).ToString();
	}
	void lose()
	{
		SoundManager.PlayFX("double_loose");
		TweenValue tween = TweenValue.BeginUILabel(winAmountLabel.gameObject, winAmountLabel.transform, 0.8f, winAmount, 0f, "{0:0}");
		x2AmountLabel.text = "0";
		x4AmountLabel.text = "0";
		tween.eventReceiver = gameObject;
		// Nothing is credited on this path; the window hides one second after the countdown to
		// zero ends.
		tween.callWhenFinished = "OnEndTweenMoney";
	}

	void OnEndTweenMoney()
	{
		StartCoroutine(hideWithDelay());
	}
	
	IEnumerator hideWithDelay()
	{
		yield return new WaitForSeconds(1.0f);
		hide();
	}
	
	public void take_win()
	{
		// Raises the start event with no later finish event; the coins are credited 5 s later,
		// just before the window hides.
		OnStartRevealEvent();
		coinsParticles.SetActive(true);
		SoundManager.PlayFX("get_bonus");
		StartCoroutine(take_win_delay());
	}
	IEnumerator take_win_delay()
	{
		yield return new WaitForSeconds(5.0f);
		World.player.update_monets(winAmount);
		hide();
	}
	
	IEnumerator WaitAndShowCard(ECardBet bet)
	{
		OnStartRevealEvent();
		starsParticles.SetActive(false);
		TweenRotation.Begin(cards[cardIndex], 1f, Quaternion.Euler(0, 180,0));
		// The card grows 1.2 times while the 1 s flip runs. It then shrinks by 0.833 of that
		// enlarged scale, which lands at 1.2 × 0.833 ≈ 1.0.
		TweenScale.Begin(cards[cardIndex], 0.5f, new Vector3(cards[cardIndex].transform.localScale.x*1.2f, cards[cardIndex].transform.localScale.y*1.2f, cards[cardIndex].transform.localScale.z ));
		
		yield return new WaitForSeconds(0.5f);
		
		TweenScale.Begin(cards[cardIndex], 0.5f, new Vector3(cards[cardIndex].transform.localScale.x*0.833f, cards[cardIndex].transform.localScale.y*0.833f, cards[cardIndex].transform.localScale.z ));
		
		yield return new WaitForSeconds(0.5f);
		
		switch (bet) 
		{
			case ECardBet.Black:
				if (cardFront.sprite == cardsSprites[1] || cardFront.sprite == cardsSprites[3])
				{winX2();}
				else 
				{
					lose();
					yield break;
				}
				break;
			case ECardBet.Red:
				if (cardFront.sprite == cardsSprites[0] || cardFront.sprite == cardsSprites[2])
				{winX2();}
				else 
				{
					lose();
					yield break;
				}
				break;
			case ECardBet.Diamond:
				if (cardFront.sprite == cardsSprites[0])
				{winX4();}
				else 
				{
					lose();
					yield break;
				}
				break;
			case ECardBet.Leaf:
				if (cardFront.sprite == cardsSprites[1])
				{winX4();}
				else 
				{
					lose();
					yield break;
				}
				break;
			case ECardBet.Heart:
				if (cardFront.sprite == cardsSprites[2])
				{winX4();}
				else 
				{
					lose();
					yield break;
				}
				break;
			case ECardBet.Clover:
				if (cardFront.sprite == cardsSprites[3])
				{winX4();}
				else 
				{
					lose();
					yield break;
				}
				break;
		}
		
		// Each won card moves right by 70 per remaining card (350 for the first of five) and
		// shrinks to 0.6. Its z becomes -10, -20 and so on, so each kept card gets its own depth.
		TweenPosition.Begin(cards[cardIndex], 0.5f, new Vector3(cards[cardIndex].transform.position.x + 70*(cards.Length - cardIndex), cards[0].transform.position.y + cards[cardIndex].transform.localScale.y*0.6f/4, -10*(cardIndex+1)));
		TweenScale.Begin(cards[cardIndex], 0.5f, new Vector3(cards[cardIndex].transform.localScale.x*0.6f, cards[cardIndex].transform.localScale.y*0.6f, cards[cardIndex].transform.localScale.z ));
		
		yield return new WaitForSeconds(1f);
		cardIndex++;
		betTimesLabel.text = betString.Replace("&bet_times", (cards.Length - cardIndex).ToString());
		
		// The fixed 5 means cards needs at least five entries, and a fifth correct guess pays out
		// automatically.
		if (cardIndex == 5) {take_win(); yield break;}
		cardAnimator = cards[cardIndex].GetComponent<Animator>();
		cardFront = cards[cardIndex].transform.GetChild(1).GetComponent<SpriteRenderer>();
		cardFront.sprite = cardsSprites[Random.Range(0, cardsSprites.Length)];
		OnFinishRevealEvent();
	}

	List<BoxBonus> Randomize(List<BoxBonus> list)
	{
		List<BoxBonus> res = new List<BoxBonus>();
		while (list.Count > 0) 
		{
			int index = Random.Range(0, list.Count);
			res.Add(list[index]);
			list.RemoveAt(index);
		}
		return res;
	}
	
	/// <summary>
	/// Empty override: the back action does nothing while this game is open.
	/// </summary>
	public override void OnBack()
	{
	}
}
