/*
 * Checks the two box-picking bonus games: a window that pays the picked box, and a controller
 * inside a help window that also loads and releases its box art. Each test builds six-box prefabs
 * by hand, opens them through the ScreenManager and drives time with Engine.Run. The prize checks
 * rely on the bet of 5 on 20 lines that GameTest sets.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoxTests : GameTest
{
	/// <summary>Six boxes under parent, each with its two textures, collider and prize label and sprite.</summary>
	static BoxItemController[] Boxes(GameObject parent, Window_GameBox controller)
	{
		// Six boxes match the six prizes that AssertPrizes expects.
		BoxItemController[] boxes = new BoxItemController[6];
		for (int i = 0; i < boxes.Length; i++)
		{
			BoxItemController box = Child<BoxItemController>(parent, "Box" + i);
			box.texture_close_box = Child<UITexture>(box.gameObject, "Closed");
			box.texture_open_box = Child<UITexture>(box.gameObject, "Opened");
			box.box_collider = box.gameObject.AddComponent<BoxCollider>();
			box.parent_controller = controller;
			// wonObject gets exactly one label and one sprite, so GetComponentInChildren in Count
			// and Sprite finds them unambiguously.
			box.wonObject = Child<Transform>(box.gameObject, "Won");
			Child<UILabel>(box.wonObject.gameObject, "Label");
			Child<UISprite>(box.wonObject.gameObject, "Sprite");
			boxes[i] = box;
		}
		return boxes;
	}

	static int Count(BoxItemController box)
	{
		// The first two characters of the label are skipped, and the rest must parse as an int or
		// the test throws.
		return int.Parse(box.wonObject.GetComponentInChildren<UILabel>().text.Substring(2));
	}

	static string Sprite(BoxItemController box)
	{
		return box.wonObject.GetComponentInChildren<UISprite>().spriteName;
	}

	/// <summary>After a bet of 5 on 20 lines: 400, 800 and 1200 coins, 10 to 50 wilds and scatters, 5 to 15 gems.</summary>
	static void AssertPrizes(BoxItemController[] boxes)
	{
		List<string> prizes = new List<string>();
		foreach (BoxItemController box in boxes)
		{
			int count = Count(box);
			// Gems must fall in 5 to 15, every other non-coin prize in 10 to 50, while coins keep
			// their exact amount.
			bool inRange = Sprite(box) == "ico_crystal" ? count >= 5 && count <= 15 : count >= 10 && count <= 50;
			prizes.Add(Sprite(box) == "ico_coins" ? "coins " + count : Sprite(box) + " " + inRange);
		}
		// Sorting makes the check independent of which box got which prize; "coins 1200" sorts
		// before "coins 400" because '1' comes before '4'.
		prizes.Sort();
		Assert.Equal(new[] { "coins 1200", "coins 400", "coins 800", "ico_crystal True", "ico_scatt_on True", "ico_wild_on True" }, prizes);
	}

	[Fact]
	public void PickedBoxPaysItsPrizeThenTheGameCloses()
	{
		Window_GameBox prefab = Prefab<Window_GameBox>();
		prefab.boxes = Boxes(prefab.gameObject, prefab);
		Window_GameBox window = (Window_GameBox)ScreenManager.ShowWindow(EGameWindow.wnd_bonus_game_box, null);
		AssertPrizes(window.boxes);

		BoxItemController picked = window.boxes[3];
		picked.SendMessage("OnClick");
		Player player = World.player;
		Dictionary<string, float> credited = new Dictionary<string, float> {
			{ "ico_coins", player.monets }, { "ico_wild_on", player.extra_wild_count },
			{ "ico_scatt_on", player.extra_scatter_count }, { "ico_crystal", player.crystals_count } };
		// Summing all four balances equals the count only if the three kinds not picked stayed at
		// zero.
		Assert.Equal(Count(picked), credited[Sprite(picked)]);
		Assert.Equal(Count(picked), credited.Values.Sum());
		Assert.All(window.boxes, box => Assert.False(box.box_collider.enabled));

		// At 0.9 s the first box's label is still transparent, by 1.1 s every label is opaque, and
		// by about 4.1 s the window is gone.
		Engine.Run(0.9f);
		Assert.Equal(0f, window.boxes[0].wonObject.GetComponentInChildren<UILabel>().alpha);
		Engine.Run(0.2f);
		Assert.All(window.boxes, box => Assert.Equal(1f, box.wonObject.GetComponentInChildren<UILabel>().alpha));
		Engine.Run(3f);
		Assert.True(window == null);
	}

	/// <summary>A help window holding a box game controller, shown; its controller.</summary>
	BoxGameController ShowBoxController()
	{
		Window_Help prefab = Prefab<Window_Help>();
		BoxGameController controller = Child<BoxGameController>(prefab.gameObject, "Boxes");
		controller.boxes = Boxes(controller.gameObject, null);
		controller.window = prefab;
		controller.bonus_obj = Child<Transform>(prefab.gameObject, "Bonus");
		// The controller is looked up on the shown window rather than taken from the prefab, so
		// the test drives the live copy.
		return ScreenManager.ShowWindow(EGameWindow.wnd_help, null).GetComponentInChildren<BoxGameController>();
	}

	[Fact]
	public void BoxControllerLoadsItsArtClosesAfterAPickAndUnloads()
	{
		BoxGameController game = ShowBoxController();
		WindowBase window = game.window;

		Texture closed = game.boxes[0].texture_close_box.material.mainTexture;
		Assert.Equal("game_box_1", closed.name);
		Assert.Equal("game_box_2", game.boxes[5].texture_open_box.material.mainTexture.name);
		AssertPrizes(game.boxes);

		game.SendMessage("OnClickBox", game.boxes[2]);
		Assert.All(game.boxes, box => Assert.False(box.box_collider.enabled));
		// The window must still exist 2.9 s after the pick and be gone by 3.1 s.
		Engine.Run(2.9f);
		Assert.False(window == null);
		Engine.Run(0.2f);
		Assert.True(window == null);

		Texture again = null;
		// A different Texture object for the same name shows that the first one was released
		// rather than handed back.
		ResourcesDownloader.Download("game_box_1", EResourceType.texture, (sender, e) => again = (Texture)sender);
		Assert.NotSame(closed, again);
	}

	[Fact]
	public void BoxControllerClosedBeforeItsOpenedArtArrivesUnloadsTheClosedArt()
	{
		BoxGameController game = ShowBoxController();
		Texture closed = game.boxes[0].texture_close_box.material.mainTexture;
		// As if game_box_2 were still downloading when the window closes.
		game.boxes[0].texture_open_box.material.mainTexture = null;
		game.window.OnBack();
		Engine.Step(1f / 30f);

		Texture again = null;
		ResourcesDownloader.Download("game_box_1", EResourceType.texture, (sender, e) => again = (Texture)sender);
		Assert.NotSame(closed, again);
	}
}
