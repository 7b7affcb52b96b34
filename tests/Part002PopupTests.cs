/*
 * Tests the popup system through PopupHandler.Show: popups queue and show one at a time, and each
 * close calls back once, in order. Show builds a popup from mixed items, and every callback
 * appends "name button result;" to got, so one string comparison checks both the order and the
 * outcome of the closes. Assertions with Assert.Same show that the popup and its buttons are
 * reused between shows. DynamicGrid cell sizing and PopupQueue argument checks are covered as
 * well.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.UI.Api;
using WelbeVel.UI.Impl;
using Xunit;
using Object = UnityEngine.Object;

public class Part002PopupTests : Scene
{
	/// <summary>
	/// Holds the callbacks in the order they came; "Succes" and "Unsucces" are the result names as
	/// the code prints them.
	/// </summary>
	string got = "";

	/// <summary>
	/// A string becomes a Title label, a PopupImageData is added as is, and anything else is cast
	/// to PopupButtonData, so any other type throws an InvalidCastException.
	/// </summary>
	void Show(string name, params object[] items)
	{
		PopupBuilder b = new PopupBuilder(name);
		foreach (object i in items)
			if (i is string s) b.Add(new PopupLabelData(PopupLabelType.Title, s));
			else if (i is PopupImageData d) b.Add(d);
			else b.Add((PopupButtonData)i);
		PopupHandler.Show(b, (button, result) => got += name + " " + button + " " + result + ";");
	}

	/// <summary>
	/// FindObjectsOfType without includeInactive returns only active objects, so labels that are
	/// pooled and inactive are left out of the joined text.
	/// </summary>
	string Labels() { return string.Join(",", Object.FindObjectsOfType<PopupLabel>().Select(l => l.GetComponent<Text>().text)); }

	[Fact]
	public void U24_two_popups_show_in_turn_a_button_calls_back_and_recycles_Escape_closes()
	{
		bool yes = false;
		Show("Save", "Save?", new PopupImageData(PopupImageType.Description, null, Color.red), PopupButtonData.DefaultYesButton(() => yes = true), PopupButtonData.DefaultNoButton(null));
		// The second Show is queued behind the first; the following asserts see only "Save".
		Show("Done", "Done!", new PopupImageData(PopupImageType.Body, null, Color.blue), PopupButtonData.DefaultOkButton(null));
		PopupBase popup = Get<PopupBase>("Popup(Clone)");
		Assert.Equal("Save", popup.PopupName);
		Assert.Equal("Save?", Labels());
		Assert.Equal(Color.red, Get<Color>("Popup - Image(Clone).color"));
		Assert.True(Get<bool>("YES.activeInHierarchy") && Get<bool>("NO.activeInHierarchy"));
		PopupButton yesButton = Get<PopupButton>("YES");
		// The OK button belongs to the queued popup, so no object of that name exists yet.
		Assert.Contains("no object or class named OK", Run("show OK"));
		Run("click YES");
		Assert.True(yes);
		Assert.Equal("Save Yes Succes;", got);
		Assert.False(popup.gameObject.activeSelf);
		// After YES closes the popup, the hidden button no longer takes the pointer.
		Assert.Contains("YES does not take the pointer", Run("click YES"));
		// 0.02 seconds later the queued popup opens in the same object, and the former YES button
		// comes back as OK.
		Run("wait 0.02");
		Assert.Same(popup, Get<PopupBase>("Popup(Clone)"));
		Assert.True(popup.gameObject.activeSelf);
		Assert.Equal("Done", popup.PopupName);
		Assert.Equal("Done!", Labels());
		Assert.Same(yesButton, Get<PopupButton>("OK"));
		Assert.True(Get<bool>("OK.activeInHierarchy"));
		// Escape closes the popup with "Close" and "Unsucces", which the callback appends to got.
		Run("key Escape");
		Assert.Equal("Save Yes Succes;Done Close Unsucces;", got);
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void U25_DynamicGrid_sets_cells_after_its_delay_and_on_enable_when_asked()
	{
		// 300 by 100 split into 3 columns and 2 rows gives cells of 100 by 50, but only after a
		// delay: the size is still zero at 0.1 seconds and set by 0.22.
		Run("new G DynamicGrid\nset G.sizeDelta 300,100\nset G.collumns 3\nset G.rows 2\nwait 0.1");
		Assert.Equal(Vector2.zero, Get<Vector2>("G.cellSize"));
		Run("wait 0.12");
		Assert.Equal(new Vector2(100, 50), Get<Vector2>("G.cellSize"));
		// With resizeOnEnable, re-enabling leaves the cell size at zero at first; after the delay
		// it becomes 600/3 by 100/2, that is 200 by 50.
		Run("set G.resizeOnEnable true\nset G.sizeDelta 600,100\ncall G.SetActive false\ncall G.SetActive true");
		Assert.Equal(Vector2.zero, Get<Vector2>("G.cellSize"));
		Run("wait 0.22");
		Assert.Equal(new Vector2(200, 50), Get<Vector2>("G.cellSize"));
	}

	[Fact]
	public void PopupQueue_refuses_null_and_Dequeue_with_nothing_queued_gives_a_popup_not_shown()
	{
		PopupPool<PopupButton> buttons = new PopupPool<PopupButton>(Resources.Load<PopupButton>("B"));
		PopupPool<PopupImage> images = new PopupPool<PopupImage>(Resources.Load<PopupImage>("I"));
		PopupPool<PopupLabel> labels = new PopupPool<PopupLabel>(Resources.Load<PopupLabel>("L"));
		// Each null pool is refused with an error naming its parameter.
		Assert.Equal("popupPool", Assert.Throws<ArgumentNullException>(() => new PopupQueue(null, buttons, images, labels)).ParamName);
		Assert.Equal("popupLabelPool", Assert.Throws<ArgumentNullException>(() => new PopupQueue(new PopupPool<PopupBase>(Resources.Load<PopupBase>("P")), buttons, images, null)).ParamName);
		PopupQueue queue = new PopupQueue(new PopupPool<PopupBase>(Resources.Load<PopupBase>("P")), buttons, images, labels);
		Assert.Throws<ArgumentNullException>(() => queue.Enqueue((PopupData)null));
		Assert.Throws<ArgumentNullException>(() => queue.Enqueue((PopupBuilder)null));
		Assert.Throws<ArgumentNullException>(() => PopupHandler.Show((PopupBuilder)null, null));
		Assert.False(queue.HasData());
		// Dequeue with nothing queued still returns an active popup, but with no name, and Escape
		// does not hide it.
		PopupBase popup = queue.Dequeue();
		Assert.True(popup.gameObject.activeSelf);
		Assert.Null(popup.PopupName);
		Assert.DoesNotContain("Hide", Run("key Escape"));
	}

	[Fact]
	public void A_second_Show_while_one_is_open_waits_its_turn_and_a_Show_after_all_closed_shows()
	{
		Show("A", "a");
		Run("wait 0.1");
		// B is shown while A is open, so it waits until A closes.
		Show("B", "b");
		Run("wait 0.1");
		Assert.Equal("A", Get<string>("Popup(Clone).PopupName"));
		Assert.Equal("a", Labels());
		Run("key Escape\nwait 0.02");
		Assert.Equal("B", Get<string>("Popup(Clone).PopupName"));
		Assert.Equal("b", Labels());
		Run("key Escape\nwait 0.1");
		Assert.False(Get<bool>("Popup(Clone).activeSelf"));
		// Once every popup has closed, a new Show opens within 0.02 seconds.
		Show("C");
		Run("wait 0.02");
		Assert.Equal("C", Get<string>("Popup(Clone).PopupName"));
		Run("key Escape");
		Assert.Equal("A Close Unsucces;B Close Unsucces;C Close Unsucces;", got);
	}

	[Fact]
	public void A_popup_with_no_labels_images_or_buttons_shows_and_Escape_closes_it()
	{
		Show("Empty");
		// A PopupData with null label, image and button lists is accepted and queued like the
		// built one.
		PopupHandler.Show(new PopupData("Null", null, null, null), (button, result) => got += "Null " + button + " " + result + ";");
		Assert.Equal("Empty", Get<string>("Popup(Clone).PopupName"));
		Run("key Escape\nwait 0.02");
		Assert.Equal("Null", Get<string>("Popup(Clone).PopupName"));
		Assert.True(Get<bool>("Popup(Clone).activeSelf"));
		Run("key Escape");
		Assert.Equal("Empty Close Unsucces;Null Close Unsucces;", got);
		Assert.False(Get<bool>("Popup(Clone).activeSelf"));
		// After both closes, no active label is left in the scene.
		Assert.Empty(Object.FindObjectsOfType<PopupLabel>());
	}
}
