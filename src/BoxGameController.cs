/*
 * Runs the pick-a-box bonus round: Awake builds two materials, hides the prize object, starts
 * loading the closed-box texture and deals a shuffled set of six bonuses to the boxes. Texture
 * loading is chained: the opened-box texture is requested only from the closed texture's callback,
 * and every box shares both materials. OnClickBox locks every box and starts a tween whose finish
 * hides the window. OnDestroy detaches the shared materials and unloads whichever textures
 * arrived.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Obfuscation(Exclude = true)]
public class BoxGameController : MonoBehaviour
{
    /// <summary>
    /// Все коробки
    /// </summary>
    public BoxItemController[] boxes;

    private Material opened_material;
    private Material closed_material;

    /// <summary>
    /// Окно
    /// </summary>
    public WindowBase window;

    /// <summary>
    /// Объект показа выигрыша
    /// </summary>
    public Transform bonus_obj;

	void Awake ()
    {
        opened_material = new Material(Shader.Find("Unlit/Transparent Colored"));
        closed_material = new Material(Shader.Find("Unlit/Transparent Colored"));

        ResourcesDownloader.Download("game_box_1", EResourceType.texture, OnLoadClosedTexture);
        bonus_obj.gameObject.SetActiveRecursively(false);

        GenerateBonuses();
	}

    void OnLoadClosedTexture(object sender, System.EventArgs e)
    {
        // The downloader passes the loaded texture as sender.
        Texture2D result = (Texture2D)sender;
        closed_material.mainTexture = result;
        for (int i = 0; i < boxes.Length; i++)
        {
            boxes[i].texture_close_box.material = closed_material;
            boxes[i].texture_close_box.alpha = 0;
            // Closed faces start transparent and fade to full alpha over one second.
            TweenAlpha.Begin(boxes[i].texture_close_box.gameObject, 1, 1);
        }
        ResourcesDownloader.Download("game_box_2", EResourceType.texture, OnLoadOpenedTexture);
    }

    void OnLoadOpenedTexture(object sender, System.EventArgs e)
    {
        Texture2D result = (Texture2D)sender;
        opened_material.mainTexture = result;
        for (int i = 0; i < boxes.Length; i++)
        {
            boxes[i].texture_open_box.material = opened_material;
            // Open faces stay invisible here; a box's own click handler sets its alpha to 1.
            boxes[i].texture_open_box.alpha = 0;
        }
    }

    /// <summary>
    /// клик по объекту
    /// </summary>
    /// <param name="box"></param>
    [Obfuscation(Exclude = true)]
    public void OnClickBox(BoxItemController box)
    {
        // When this tween finishes, OnEndTweenClick hides the window.
        TweenValue tween = TweenValue.Begin(gameObject, 3f, 10f);
        tween.eventReceiver = gameObject;
        tween.callWhenFinished = "OnEndTweenClick";
        // With colliders off no box can be clicked again, so only one pick counts.
        for (int i = 0; i < boxes.Length; i++)
        {
            boxes[i].box_collider.enabled = false;
        }
    }

    void GenerateBonuses()
    {
        // Example: last bet 2 on 10 lines gives prize 20, so the coin boxes hold 80, 160 and 240.
        float prize = World.player.get_last_bet() * World.player.get_last_bet_lines();
        
        List<BoxBonus> list = new List<BoxBonus>();
        list.Add(new BoxBonus(EBonusType.coins, prize * 4));
        list.Add(new BoxBonus(EBonusType.coins, prize * 8));
        list.Add(new BoxBonus(EBonusType.coins, prize * 12));

        // Random.Range with ints excludes the upper bound, so this is 10 to 50.
        list.Add(new BoxBonus(EBonusType.wild, Random.Range(10, 51)));
        list.Add(new BoxBonus(EBonusType.scatter, Random.Range(10, 51)));

        list.Add(new BoxBonus(EBonusType.gems, Random.Range(5, 16)));

        list = Randomize(list);
        // Six bonuses are dealt; more than six boxes would make list[i] throw, and with fewer some
        // bonuses go unused.
        for (int i = 0; i < boxes.Length; i++)
        {
            boxes[i].Init(list[i]);
        }
    }

    List<BoxBonus> Randomize(List<BoxBonus> list)
    {
        List<BoxBonus> res = new List<BoxBonus>();

        // Taking a random remaining item on each pass gives a uniform shuffle, but empties the
        // caller's list.
        while (list.Count > 0)
        {
            int rand = Random.Range(0, list.Count);
            res.Add(list[rand]);
            list.RemoveAt(rand);
        }

        return res;
    }

    [Obfuscation(Exclude = true)]
    void OnEndTweenClick()
    {
        window.hide();
    }

    void OnDestroy()
    {
        for (int i = 0; i < boxes.Length; i++)
        {
            boxes[i].texture_open_box.material = null;
            boxes[i].texture_close_box.material = null;
        }

        // A texture still downloading when the window closes has nothing to unload.
        if (opened_material.mainTexture != null)
            ResourcesDownloader.Unload(opened_material.mainTexture.name, EResourceType.texture);
        if (closed_material.mainTexture != null)
            ResourcesDownloader.Unload(closed_material.mainTexture.name, EResourceType.texture);

        opened_material = null;
        closed_material = null;
    }
}
