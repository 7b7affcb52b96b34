/*
 * Tests how the cupcake and croissant recipes store their choices and toppings in the static
 * CupcakeStorage and CroissantsStorage, and how menus and loaders read them back. The Croissant
 * script drops one topping on the plate and saves; Load then builds a scene whose LoadCroissants
 * places saved toppings as copies of its prefab in Dish. ResetProgress clears each storage, and
 * GetItems collects the Item objects of a scene into the storage container.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Part002RecipeTests : Scene
{
	/// <summary>
	/// Mold carries both ChangeMold and AddToCupcake and points its addToCupcake field at itself,
	/// and every sprite and object list holds two entries.
	/// </summary>
	const string Cupcake = "scene Cupcake\nnew Mold ChangeMold AddToCupcake\nset Mold.addToCupcake @Mold\nset Mold.molds #2\nset Mold.glazings #2\nset Mold.frostings #2\nset Mold.glazingObjects #2\nset Mold.frostingObjects #2\n";
	/// <summary>
	/// A sprinkle topping at scale 0.5 is dropped at 30,40 while the plate is hovered. OnDropped
	/// passes the topping to the plate, and then the scene is saved.
	/// </summary>
	const string Croissant = "scene Croissants\nnew Plate AddToCroissants DropTarget\nnew T Image Topping DragDropReaction\nset T.sprite sprinkle\nset T.localScale 0.5,0.5,1\nset T.ActiveState true\nset T._snapBack false\non T.OnDropped Plate.OnToppingDropped @T\nwait 0.1\nhover Plate enter\ndrag T 30 40\nhover Plate exit\ncall Croissants.Save\n";
	const string Load = "scene Croissant6\nnew Pre Image Topping\nnew Dish\nnew Pastry LoadCroissants\nset Pastry._prefab @Pre\nset Pastry._container @Dish\nwait 0.1\n";

	// a raw dough of the shape (hidden, fading its own image) and a baked one faded out
	static string Dough(string s)
	{
		// For example, Dough("heart") creates heart, sets Mold.heartDough to it and gives
		// Mold.heartDoughBaked one entry at alpha 0.
		return $"new {s} Image Fade\nset {s}._targetImage @{s}\nset Mold.{s}Dough @{s}\nset Mold.{s}DoughBaked #1\nset Mold.{s}DoughBaked[0].canvasRenderer.alpha 0\ncall {s}.SetActive false\n";
	}

	[Fact]
	public void U8_ChangeMold_stores_the_cupcake_and_Cupcake_saves_it()
	{
		// The picks go to the second slot of each list; ChangeFrosting turns frostingObjects[1]
		// back on, and Save writes all four names to CupcakeStorage.
		Run(Cupcake + "call Mold.frostingObjects[1].SetActive false\ncall Mold.ChangeMolds pink\ncall Mold.ChangeGlazing choc\ncall Mold.ChangeFrosting cream\ncall Mold.SetDough heart\ncall Cupcake.Save");
		Assert.Equal("pink", Get<Sprite>("Mold.molds[1].sprite").name);
		Assert.Equal("choc", Get<Sprite>("Mold.glazings[1].sprite").name);
		Assert.True(Get<bool>("Mold.frostingObjects[1].activeSelf"));
		Assert.Equal("pink choc cream heart", $"{CupcakeStorage.cupcakeMold} {CupcakeStorage.glazing} {CupcakeStorage.frosting} {CupcakeStorage.doughType}");
		Assert.True(CupcakeStorage.IsInitialized);
		// Dropping a topping and then calling ResetProgress marks the storage uninitialized and
		// empties its toppings.
		Run("new T Image Topping\ncall Mold.OnToppingDropped @T\ncall Cupcake.ResetProgress");
		Assert.False(CupcakeStorage.IsInitialized);
		Assert.Empty(CupcakeStorage.Toppings);
	}

	[Fact]
	public void ChangeMold_shows_bakes_and_fades_only_the_chosen_dough_shape()
	{
		string[] shapes = { "round", "square", "heart" };
		foreach (string shape in shapes)
		{
			// Each shape runs in a fresh scene; only the chosen one is shown, its raw dough faded
			// to 0 and its baked dough to 1, while the other shapes keep alpha 1 and 0.
			Run(Cupcake + Dough("round") + Dough("square") + Dough("heart") + $"call Mold.SetDough {shape}\ncall Mold.ActivateNextDough\ncall Mold.FadeOut\ncall Mold.FadeIn\nwait 1.1");
			foreach (string s in shapes)
			{
				Assert.Equal(s == shape, Get<bool>(s + ".activeSelf"));
				Assert.Equal(s == shape ? 0 : 1, Get<float>(s + ".canvasRenderer.alpha"));
				Assert.Equal(s == shape ? 1 : 0, Get<float>($"Mold.{s}DoughBaked[0].canvasRenderer.alpha"));
			}
		}
	}

	[Fact]
	public void U9_a_dropped_topping_is_saved_and_put_back_where_it_was()
	{
		// T is dropped twice, yet Dish gets a single child with the second drop's position 60,70,
		// scale 0.8 and glaze sprite.
		Run(Croissant + "set T.sprite glaze\nset T.localScale 0.8,0.8,1\nhover Plate enter\ndrag T 60 70\nhover Plate exit\n" + Load);
		Assert.True(CroissantsStorage.IsInitialized);
		Assert.Equal(1, Get<int>("Dish.childCount"));
		Transform t = Get<Transform>("Dish").GetChild(0);
		Assert.Equal(new Vector3(60, 70, 0), t.localPosition);
		Assert.Equal(0.8f, t.localScale.x);
		Assert.Equal("glaze", t.GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void LoadCroissants_with_nothing_saved_puts_nothing_back()
	{
		Run(Load);
		Assert.Equal(0, Get<int>("Dish.childCount"));
	}

	[Fact]
	public void CroissantsMenu_shows_the_dish_once_saved_and_its_reset_hides_it()
	{
		foreach (bool saved in new[] { false, true })
		{
			// The first pass runs with nothing saved, the second after the Croissant script.
			Run((saved ? Croissant : "") + "scene CroissantsMenu");
			foreach (string o in new[] { "dummy", "complete", "tick" })
				Get<GameObject>("CroissantsMenu." + o).SetActive(o == "dummy");
			Run("wait 0.02");
			Assert.Equal(!saved, Get<bool>("CroissantsMenu.dummy.activeSelf"));
			Assert.Equal(saved, Get<bool>("CroissantsMenu.complete.activeSelf"));
			Assert.Equal(saved, Get<bool>("CroissantsMenu.tick.activeSelf"));
		}
		// After the saved pass, the storage holds exactly one topping; ResetProgress empties it,
		// shows dummy and hides the tick.
		Assert.Single(CroissantsStorage.Toppings);
		Run("call CroissantsMenu.ResetProgress");
		Assert.True(Get<bool>("CroissantsMenu.dummy.activeSelf"));
		Assert.False(Get<bool>("CroissantsMenu.tick.activeSelf"));
		Assert.Empty(CroissantsStorage.Toppings);
	}

	[Fact]
	public void U10_GetItems_collects_each_Item_as_it_was_moved()
	{
		// Hat's EndDrag calls Moved, so its stored position is the 50,60 it was dragged to. Bow
		// keeps its scale of 2, and Label has no Item, so only two items are collected, Hat first.
		Run("scene Storage\nnew Hat Image Item DragReaction in Storage\nset Hat._image @Hat\nset Hat.sprite hat\nset Hat.ActiveState true\nset Hat._snapBack false\nset Hat.box null\non Hat.EndDrag Hat.Moved\nnew Bow Image Item in Storage\nset Bow._image @Bow\nset Bow.sprite bow\nset Bow.localScale 2,2,1\nnew Label in Storage\nwait 0.1\ndrag Hat 50 60\ncall Storage.GetItems");
		var items = Get<StorageContainer>("Storage.storage").items;
		Assert.Equal(2, items.Count);
		Assert.Equal(new Vector3(50, 60, 0), items[0].Position);
		Assert.Equal("hat", items[0].Image.name);
		Assert.Equal(2, items[1].Scale);
		Assert.Equal("bow", items[1].Image.name);
	}
}
