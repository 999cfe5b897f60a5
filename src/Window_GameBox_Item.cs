/*
 * Drives one box of the pick-a-box round and defines the BoxBonus it holds. Init must run before a
 * click: it stores the bonus, finds the label and sprite under wonObject, fills them with amount
 * and icon, and hides them at one tenth scale. A click opens the box, informs parent_controller,
 * reveals the prize with tweens and a sound, and credits it to the player. ShowBonus(false) shows
 * a prize at full alpha and normal scale without the sound.
 */
using System.Reflection;
using UnityEngine;

[Obfuscation(Exclude = true)]
public class BoxItemController : MonoBehaviour 
{
    /// <summary>
    /// Текстура коробки до
    /// </summary>
    public UITexture texture_close_box;

    /// <summary>
    /// Текстура коробки после
    /// </summary>
    public UITexture texture_open_box;

    public BoxCollider box_collider;

    public Window_GameBox parent_controller;

    BoxBonus bonus;

    public Transform wonObject;

    UILabel wonLabel;

    UISprite wonSprite;

    bool this_win = false;

    public void Init(BoxBonus bonus)
    {
        this.bonus = bonus;
        // wonObject must contain a UILabel and a UISprite, or later calls on these fields fail.
        wonLabel = wonObject.GetComponentInChildren<UILabel>();
        wonSprite = wonObject.GetComponentInChildren<UISprite>();
        FillBonus();
        wonLabel.alpha = 0.0f;
        wonSprite.alpha = 0.0f;
        wonObject.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
    }

    [Obfuscation(Exclude = true)]
    void OnClick()
    {
        texture_close_box.alpha = 0;
        texture_open_box.alpha = 1;
        parent_controller.OnClickBox(this);
        ShowBonus(true);
        AddBonus();
        // Set after ShowBonus(true) so this box animates once; any later ShowBonus call on it then
        // returns at once.
        this_win = true;
    }

    internal void ShowBonus(bool win)
    {
        if (this_win)
            return;

        if (win)
        {
            wonSprite.MakePixelPerfect();
            TweenAlpha.Begin(wonLabel.gameObject, 0.5f, 1f);
            TweenAlpha.Begin(wonSprite.gameObject, 0.5f, 1f);
            // The winning prize fades in over half a second while growing to 1.6 scale and moving
            // to y 60.
            TweenScale.Begin(wonObject.gameObject, 0.5f, new Vector3(1.6f, 1.6f, 1.0f));
            TweenPosition.Begin(wonObject.gameObject, 0.5f, new Vector3(0, 60f, -4));
            SoundManager.PlayFX("sfx_alchemy_game_over");
        }
        else
        {
            wonLabel.alpha = 1;
            wonSprite.alpha = 1;
            wonSprite.MakePixelPerfect();
            TweenScale.Begin(wonObject.gameObject, 0.5f, Vector3.one);
            TweenPosition.Begin(wonObject.gameObject, 0.5f, new Vector3(0, 100f, -4));
       }
    }

    private void FillBonus()
    {
        // An unlisted bonus type leaves the label and sprite as they were.
        switch(bonus.bonus_type)
        {
            case EBonusType.coins:
                wonLabel.text = "+ " + bonus.count;
                wonSprite.spriteName = "ico_coins";
                break;
            case EBonusType.wild:
                wonLabel.text = "+ " + bonus.count;
                wonSprite.spriteName = "ico_wild_on";
                break;
            case EBonusType.scatter:
                wonLabel.text = "+ " + bonus.count;
                wonSprite.spriteName = "ico_scatt_on";
                break;
            case EBonusType.gems:
                wonLabel.text = "+ " + bonus.count;
                wonSprite.spriteName = "ico_crystal";
                break;
        }
    } 

    private void AddBonus()
    {
        switch (bonus.bonus_type)
        {
            case EBonusType.coins:
                World.player.update_monets(bonus.count);
                break;
            case EBonusType.wild:
                // Non-coin counts are truncated to int; coins are passed as the float.
                World.player.update_extra_wild_count((int)bonus.count);
                break;
            case EBonusType.scatter:
                World.player.update_extra_scatter_count((int)bonus.count);
                break;
            case EBonusType.gems:
                World.player.update_crystals_count((int)bonus.count);
                break;
        }
    }
}

public class BoxBonus
{
    public EBonusType bonus_type;
    public float count;

    public BoxBonus(EBonusType bonus_type, float count)
    {
        this.bonus_type = bonus_type;
        this.count = count;
    }
}
