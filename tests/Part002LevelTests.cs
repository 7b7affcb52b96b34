/*
 * These tests run the level managers DragControl, FryManager, MixingManager and DressupManager in
 * scripted scenes. Scripts size arrays with #n, wire UnityEvents with on, and point fields at new
 * objects with @. Drop sends begin, a pointer move, drag and end in that order, and Active reads
 * activeSelf. Mixing and Dressup build a new scene on each call, so when a test calls Dressup
 * again it sees only what lives outside the scene, such as CommonManager.dress and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class Part002LevelTests : Scene
{
	// a drag as the scene's event trigger sends it: begin on the object, follow the pointer to x y, end
	void Drop(string m, string obj, float x, float y, string begin = "BeginDrag", string drag = "OnDrag", string end = "EndDrag")
	{
		// The pointer is moved before the drag call, so the drag and end handlers see the drop
		// position.
		Run($"call {m}.{begin} @{obj}\nmouse {x} {y}\ncall {m}.{drag}\ncall {m}.{end}");
	}

	bool Active(string path) { return Get<bool>(path + ".activeSelf"); }

	[Fact]
	public void U11_DragControl_two_drops_four_stove_presses_then_done_final_group_and_dressup()
	{
		// Steps[0] enables the second drag group and Steps[1] enables the stove. The targets sit
		// at 10,0 and 0,10, and four sprite images are placed under the two drag parents. nextBtn
		// starts hidden so its later appearance can be seen.
		Run(@"scene DragControl
set DragControl.Steps #2
set DragControl.mixerItems #12
set DragControl.enobjects #2
set DragControl.enobjects2 #2
set DragControl.btnsprs #2
new Stove Button Image CanvasGroup
set DragControl.btn @Stove
on Stove.onClick DragControl.StoveControl
on DragControl.Steps[0] DragControl.EnableDragObj1
on DragControl.Steps[1] DragControl.EnableStove
set DragControl.targetObj.transform.position 10,0,0
set DragControl.targetObj1.transform.position 0,10,0
new 0 Image in DragControl.dragObj
new 1 Image in DragControl.dragObj
new 2 Image in DragControl.dragObj1
new 3 Image in DragControl.dragObj1
set 0.sprite oil
set 1.sprite onion
set 2.sprite chili
set 3.sprite salt
call DragControl.nextBtn.SetActive false
call DragControl.EnableDragObj");
		string m = "DragControl", b = "BeginDragRunObj", d = "DragRunObj";
		// A drop at 3,3 is too far from the target at 10,0, so piece 0 stays. Drops at 9,1 and
		// 10,0 are accepted, and once the first group is done the second group and the arrow show.
		Drop(m, "0", 3, 3, b, d, "EndDragPlate");
		Assert.True(Active("0"));
		Drop(m, "0", 9, 1, b, d, "EndDragPlate");
		Drop(m, "1", 10, 0, b, d, "EndDragPlate");
		Assert.False(Active("1"));
		Assert.True(Active("DragControl.enobjects[1]") && Active("DragControl.arrow"));
		// 2.5 seconds after the stove press, the bar is at half scale and mixerItems[1] at half
		// alpha, so the cooking runs about 5 seconds. The second press after 5.1 seconds turns the
		// frying off.
		Run("click Stove\nwait 2.5");
		Assert.True(Active("DragControl.fryP") && Active("DragControl.loader"));
		Assert.Equal(0.5f, Get<Vector3>("DragControl.bar.transform.localScale").x, 2);
		Assert.Equal(0.5f, Get<Color>("DragControl.mixerItems[1].color").a, 2);
		Run("wait 2.6\nclick Stove");
		Assert.False(Active("DragControl.fryP"));
		Drop(m, "2", 0, 9, b, d, "EndDragPlate1");
		Drop(m, "3", 1, 10, b, d, "EndDragPlate1");
		Assert.False(Active("3"));
		// The third press and 5.1 seconds still leave nextBtn hidden. It shows only after the
		// fourth press, ShowDoneBtn and ShowFinalGroup.
		Run("click Stove\nwait 5.1");
		Assert.False(Active("DragControl.nextBtn"));
		Run("click Stove\ncall DragControl.ShowDoneBtn\ncall DragControl.ShowFinalGroup\nwait 2.1");
		Assert.True(Active("DragControl.nextBtn") && Active("DragControl.doneBtn") && Active("DragControl.groups[1]"));
		Assert.False(Active("DragControl.groups[0]"));
		Assert.True(Active("DragControl.moreBtn"));
		Assert.Contains("scene: _Dressup 2 loaded", Run("call DragControl.DishDressup"));
	}

	[Fact]
	public void U12_FryManager_bar_is_full_and_NextStep_runs_only_when_every_piece_is_fried()
	{
		// Two meats start at 0 alpha and send their index to MeatClick. NextStep is wired to
		// ShowDoneBtn. The stove runs 3.1 seconds before meat clicks are enabled.
		Run(@"scene FryManager
set FryManager.fryDummyObjs #2
set FryManager.arrows #2
set FryManager.btnsprs #2
new Stove Button Image CanvasGroup
set FryManager.btn @Stove
on Stove.onClick FryManager.StoveControl
new Meat0 Button Image CanvasGroup
new Meat1 Button Image CanvasGroup
set FryManager.fryObjs @Meat0,@Meat1
set Meat0.color.a 0
set Meat1.color.a 0
on Meat0.onClick FryManager.MeatClick 0
on Meat1.onClick FryManager.MeatClick 1
on FryManager.NextStep FryManager.ShowDoneBtn
call FryManager.doneBtn.SetActive false
call FryManager.dragTool1.SetActive false
call FryManager.EnableStove
click Stove
wait 3.1
click Stove
call FryManager.EnableMeatClick");
		Assert.True(Active("FryManager.dragTool1"));
		// The first click on Meat0 hides its arrow and shrinks its dummy to 0.95.
		Run("click Meat0");
		Assert.False(Active("FryManager.arrows[0]"));
		Assert.Equal(0.95f, Get<Vector3>("FryManager.fryDummyObjs[0].transform.localScale").x, 3);
		// After this loop Meat0 has 20 clicks and Meat1 has 19, so 39 clicks in all. The bar is at
		// 0.975, which is 39 × 0.025.
		for (int i = 0; i < 19; i++) Run("click Meat0\nclick Meat1");
		Assert.Equal(0.975f, Get<Vector3>("FryManager.bar.transform.localScale").x, 3);
		Assert.False(Active("FryManager.doneBtn"));
		// The fortieth click fills the bar, fires NextStep so doneBtn shows, hides the load bar
		// and stops Meat1 taking raycasts.
		Run("click Meat1");
		Assert.True(Active("FryManager.doneBtn"));
		Assert.False(Active("FryManager.loadbar") || Get<bool>("Meat1.blocksRaycasts"));
	}

	void Mixing(int n, string sets)
	{
		// Each AnimTime is 1, so wait 1.1 covers one bowl animation. Extra settings from sets
		// apply before that first wait.
		Run($@"scene MixingManager
set MixingManager.TableItems #{n}
set MixingManager.BowlItems #{n}
set MixingManager.BowlItemsAnim #{n}
set MixingManager.DragItems #{n}
set MixingManager.AnimTime 1,1,1,1,1,1
set MixingManager.groups #2
set MixingManager.Bowl.transform.position 10,0,0
on MixingManager.OnComplete MixingManager.ShowDoneBtn
call MixingManager.doneBtn.SetActive false
call MixingManager.MixPart.SetActive false
{sets}
wait 1.1");
	}

	/// <summary>
	/// Mix drops item n onto the bowl at 10,0 and waits past its 1-second animation.
	/// </summary>
	void Mix(int n) { Drop("MixingManager", n.ToString(), 10, 0, "BeginDragItems", "onDragItems", "DropItems"); Run("wait 1.1"); }

	[Fact]
	public void U13_MixingManager_sets_custom_event_mixing_tool_complete_and_final_group()
	{
		// ItemSeperator 3,3 splits six items into two sets of three. Custom mode runs
		// CustomEvent[0] between the sets, and the Go button reveals items 3 to 5 and calls
		// ProceedOncustomEvent.
		Mixing(6, @"set MixingManager.ItemSeperator 3,3
set MixingManager.levelName steak
set MixingManager.isCustomMode true
set MixingManager.CustomEvent #1
on MixingManager.CustomEvent[0] MixingManager.hideObjAndShowPanel
new Go Button
on Go.onClick MixingManager.TableItems[3].SetActive true
on Go.onClick MixingManager.TableItems[4].SetActive true
on Go.onClick MixingManager.TableItems[5].SetActive true
on Go.onClick MixingManager.ProceedOncustomEvent
call MixingManager.Panel.SetActive false");
		Assert.True(Active("MixingManager.HandArrow"));
		// After the first set, BowlItems[2] is fully opaque and the panel is shown, while items 1
		// and 3 are inactive.
		for (int i = 0; i < 3; i++) Mix(i);
		Assert.Equal(1f, Get<Color>("MixingManager.BowlItems[2].color").a);
		Assert.True(Active("MixingManager.Panel"));
		Assert.False(Active("1") || Active("3"));
		// One second after Go, item 3 is at full scale and item 0 has shrunk to zero.
		Run("click Go\nwait 1");
		Assert.Equal(1f, Get<Vector3>("3.transform.localScale").x, 3);
		Assert.Equal(0f, Get<Vector3>("0.transform.localScale").x, 3);
		// Items 3 and 4 do not complete the level. Item 5 fires OnComplete, which shows MixPart
		// and doneBtn.
		Mix(3);
		Mix(4);
		Assert.False(Active("MixingManager.MixPart") || Active("MixingManager.doneBtn"));
		Mix(5);
		Assert.True(Active("MixingManager.MixPart") && Active("MixingManager.doneBtn"));
		Run("call MixingManager.ShowFinalGroup\nwait 2.1");
		Assert.True(Active("MixingManager.groups[1]") && Active("MixingManager.nextBtn"));
		Assert.False(Active("MixingManager.groups[0]") || Active("MixingManager.doneBtn"));
	}

	[Fact]
	public void U13_MixingManager_refuses_out_of_turn_and_far_drops_then_moves_to_its_next_set()
	{
		// Two single-item sets: item 1 dropped first is out of turn, and item 0 dropped at 5,0 is
		// too far. Neither shows a bowl item, and askID stays 0.
		Mixing(2, "set MixingManager.ItemSeperator 1,1");
		Mix(1);
		Drop("MixingManager", "0", 5, 0, "BeginDragItems", "onDragItems", "DropItems");
		Assert.False(Active("MixingManager.BowlItems[1]") || Active("MixingManager.BowlItems[0]"));
		Assert.Equal(0, Get<int>("MixingManager.askID"));
		// The accepted drop of item 0 moves askID to 1 and endIndx to 2. Only the drop of item 1
		// then completes the level.
		Mix(0);
		Assert.True(Active("MixingManager.BowlItems[0]"));
		Assert.Equal(1, Get<int>("MixingManager.askID"));
		Assert.Equal(2, Get<int>("MixingManager.endIndx"));
		Assert.False(Active("MixingManager.doneBtn"));
		Mix(1);
		Assert.True(Active("MixingManager.doneBtn"));
	}

	void Dressup()
	{
		// The two model parts sit at 10,0 and 0,10, with four prop sprites. The Lock template
		// under rewardBtnsParent has btn pointing at itself.
		Run(@"scene DressupManager
set DressupManager.modelParts #2
set DressupManager.modelPartsDummy #2
set DressupManager.modelPartImgs @DressupManager.modelParts[0],@DressupManager.modelParts[1]
set DressupManager.particles #2
set DressupManager.popups #2
set DressupManager.panel3PropsCount 2
set DressupManager.p3Groups 2,2
set DressupManager.propsGaps 10,10
set DressupManager.IndividualPropSize 100,100
set DressupManager.modelPropsSpr #4
set DressupManager.panel3PropsSpr null,null,null,null
set DressupManager.rewdCoin null
set DressupManager.hitValue 3
set DressupManager.levelMode Kitchen
set DressupManager.rewardIds 1
set DressupManager.defaultStart true
new P2 Animator
new P3 Animator
set DressupManager.panel2 @P2
set DressupManager.panel3 @P3
set DressupManager.modelParts[0].transform.position 10,0,0
set DressupManager.modelParts[1].transform.position 0,10,0
new Lock Image ObjManager in DressupManager.rewardBtnsParent
set Lock.btn @Lock");
		// Four prop slots are made under Panel3PropsParent, each with btn pointing at itself.
		for (int i = 0; i < 4; i++) Run($"new Slot{i} Image ObjManager in DressupManager.Panel3PropsParent\nset Slot{i}.btn @Slot{i}");
	}

	/// <summary>
	/// Dress drags the prop image in the given slot to x,y.
	/// </summary>
	void Dress(int slot, float x, float y) { Drop("DressupManager", $"DressupManager.panel3PropsImg[{slot}]", x, y); }

	[Fact]
	public void U14_DressupManager_level_done_only_when_every_part_is_dressed()
	{
		Dressup();
		Run("call DressupManager.nextBtn.SetActive false\ncall DressupManager.ShowPanel3Props 0");
		Assert.Equal("In", Get<string>("P2.trigger"));
		Assert.Equal("In", Get<string>("P3.trigger"));
		Assert.Equal("modelPropsSpr1", Get<Sprite>("1.sprite").name);
		// A drop at 5,0 misses part 0 at 10,0 and leaves its sprite null. A drop at 9,0 dresses
		// the part and sends slot 1's image to 0,-55.
		Dress(1, 5, 0);
		Assert.Null(Get<Sprite>("DressupManager.modelParts[0].sprite"));
		Dress(1, 9, 0);
		Assert.Equal("modelPropsSpr1", Get<Sprite>("DressupManager.modelParts[0].sprite").name);
		Assert.Equal(new Vector3(0, -55, 0), Get<Vector3>("1.transform.position"));
		// After 0.6 seconds the dummy is hidden, but next stays hidden until the second part is
		// dressed from group 1.
		Run("wait 0.6");
		Assert.False(Active("DressupManager.modelPartsDummy[0]") || Active("DressupManager.nextBtn"));
		Run("call DressupManager.ShowPanel3Props 1");
		Dress(0, 0, 9);
		Assert.Equal("modelPropsSpr2", Get<Sprite>("DressupManager.modelParts[1].sprite").name);
		Assert.True(Active("DressupManager.nextBtn"));
	}

	[Fact]
	public void DressupManager_first_prop_group_again_shows_the_down_button()
	{
		Dressup();
		// With p3Groups 22,2, index -1 hides the down button. Returning to 0 shows down and hides
		// up, and index 1 hides down again.
		Run("set DressupManager.p3Groups 22,2\ncall DressupManager.ShowPanel3Props 0\ncall DressupManager.ShowPanel3Props -1");
		Assert.False(Active("DressupManager.p3BtnDown"));
		Run("call DressupManager.ShowPanel3Props 0");
		Assert.True(Active("DressupManager.p3BtnDown"));
		Assert.False(Active("DressupManager.p3BtnUp"));
		Run("call DressupManager.ShowPanel3Props 1");
		Assert.False(Active("DressupManager.p3BtnDown"));
	}

	[Fact]
	public void U14_DressupManager_sprites_set_by_one_level_are_shown_by_the_next()
	{
		Dressup();
		// Set mode stores the dressed sprite in CommonManager.dress[0]. Get mode in a new scene
		// puts it back on part 0 and leaves part 1 null.
		Run("set DressupManager.isSpriteSetMode true\ncall DressupManager.ShowPanel3Props 0");
		Dress(1, 10, 0);
		Sprite kept = Get<Sprite>("DressupManager.modelPropsSpr[1]");
		Assert.Same(kept, CommonManager.dress[0]);
		Dressup();
		Run("set DressupManager.isSpriteGetMode true\nwait 0.02");
		Assert.Same(kept, Get<Sprite>("DressupManager.modelParts[0].sprite"));
		Assert.Null(Get<Sprite>("DressupManager.modelParts[1].sprite"));
	}

	[Fact]
	public void U14_DressupManager_locked_prop_needs_a_video_but_test_mode_unlocks_and_saves_it()
	{
		Dressup();
		// Reward slot 1 starts locked and not taking raycasts. Without test mode, UnlockReward
		// keeps the lock and opens popups[1].
		Run("set DressupManager.isRewardAvailable true\ncall DressupManager.popups[1].SetActive false\ncall DressupManager.ShowPanel3Props 0");
		Assert.True(Active("Reward1"));
		Assert.False(Get<bool>("1.blocksRaycasts"));
		Run("call DressupManager.UnlockReward @Reward1");
		Assert.True(Active("Reward1") && Active("DressupManager.popups[1]"));
		// In test mode the unlock opens slot 1 and saves "Kitchen0" as 1. A new scene reads that
		// value, hides the lock and leaves the slot usable.
		Run("set DressupManager.isRewardTestMode true\ncall DressupManager.UnlockReward @Reward1");
		Assert.False(Active("Reward-1"));
		Assert.True(Get<bool>("1.blocksRaycasts"));
		Assert.Equal(1, PlayerPrefs.GetInt("Kitchen0"));
		Dressup();
		Run("set DressupManager.isRewardAvailable true\ncall DressupManager.ShowPanel3Props 0");
		Assert.False(Active("Lock"));
		Assert.True(Get<bool>("1.blocksRaycasts"));
	}
}
