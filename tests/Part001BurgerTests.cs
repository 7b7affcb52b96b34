/*
 * Drives the burger scenes (B2 to B5), the fries scenes (F1 to F3) and the drink scene (C1) with
 * command scripts passed to Run, then reads scene objects back through Get and checks the shared
 * cook fields the scenes write. The cook fields carry each step's choices from one scene to the
 * next, so several tests set them before loading a scene, and others check that a scene's nextStep
 * or endGame left them for B5. Some tests first zero an alpha or turn off next.interactable, so
 * that the code under test can be seen changing it.
 */
using UnityEngine;
using Xunit;

/// <summary>Part 001, burger side: B2 to B5, the fries (F1 to F3) and the drink (C1).</summary>
public class Part001BurgerTests : Scene
{
	[Fact]
	public void P4_B2_brings_the_tray_once_sets_the_bun_and_keeps_the_bottom()
	{
		// Tray3 is set to shown between the two setBun calls, so its still being shown afterwards
		// means the second call left the tray alone, while the sprite and bunNo show that it still
		// took bun 1.
		Run("scene B2\nset B2.next.interactable false\ncall B2.setBun 2\nset B2.Tray3.state shown\ncall B2.setBun 1");
		Assert.Equal("shown", Get<string>("B2.Tray3.state"));
		Assert.Equal("topBtnSprite1", Get<Sprite>("B2.topBtn.sprite").name);
		Assert.Equal(1, cook.bunNo);
		Run("call B2.selectBun 1");
		Assert.Equal("BottomSp1", Get<Sprite>("B2.Bottom.sprite").name);
		Assert.True(Get<bool>("B2.next.interactable"));
		// Half a second after nextStep, the first icon has faded to 0 and the second is at full
		// alpha.
		Run("call B2.nextStep\nwait 0.5");
		Assert.Equal("BottomSp1", cook.bottom[0].name);
		Assert.Equal(0f, Get<float>("B2.Icons[0].alpha"));
		Assert.Equal(1f, Get<float>("B2.Icons[1].alpha"));
	}

	[Fact]
	public void P5_B3_heats_the_ham_then_offStove_enables_next()
	{
		// Ham2 and Arrow[1] start at alpha 0 so their fades can be measured; after 1 second Ham2
		// is at 0.25 (checked to 2 decimals), and the arrow stays at 0 until the further 6.1
		// seconds.
		Run("scene B3\nset B3.Ham2.alpha 0\nset B3.Arrow[1].alpha 0\nset B3.next.interactable false\ncall B3.setHam 2\ncall B3.OnStove\nwait 1");
		Assert.Equal("HamSp2", Get<Sprite>("B3.Ham.sprite").name);
		Assert.Equal("Ham2Sp2", cook.ham[0].name);
		Assert.Equal(0.25f, Get<float>("B3.Ham2.alpha"), 2);
		Assert.True(Get<bool>("B3.spark.enableEmission"));
		Assert.Equal(0f, Get<float>("B3.Arrow[1].alpha"));
		Run("wait 6.1");
		Assert.Equal(1f, Get<float>("B3.Arrow[1].alpha"));
		Run("call B3.offStove");
		Assert.False(Get<bool>("B3.spark.enableEmission"));
		Assert.Equal("cold", Get<string>("B3.Heat.state"));
		Assert.True(Get<bool>("B3.next.interactable"));
	}

	[Fact]
	public void P6_B4_drops_extras_sets_the_top_and_endGame_keeps_them()
	{
		// The cook fields are set before scene B4 loads, so B4 reads bun 2 from them; Rev is
		// pointed at a new AudioSource named Sfx so that its playing can be read back.
		Run("set cook.bunNo 2\nset cook.bottom[0] bun2\nscene B4\nnew Sfx AudioSource\nset B4.Rev @Sfx\nset B4.Extra.tag ext\ncall B4.loadIcons 3");
		Assert.Equal("bun2", Get<Sprite>("B4.Bottom.sprite").name);
		Assert.Equal("topBtnSp2", Get<Sprite>("B4.topBtn.sprite").name);
		Assert.Equal("in2", Get<string>("B4.Tray2.state"));
		Assert.Equal(0f, Get<float>("B4.Icons[0].alpha"));
		// Two extras are dropped, at (30,40) and at (-50,10); after endGame the first is found at
		// index 1 of cook.bItems and the second at index 2 of cook.bPos.
		Run("mouse 30 40\ncall B4.extraDrag 5\ncall B4.endDrag\nmouse -50 10\ncall B4.extraDrag 2\ncall B4.endDrag");
		Transform bound = Get<Transform>("B4.Bound");
		Assert.Equal(2, bound.childCount);
		Assert.Equal(new Vector3(30, 40, 0), bound.GetChild(0).position);
		Assert.True(Get<bool>("Sfx.isPlaying"));
		Run("call B4.setTop\nmouse 5 60\ncall B4.onDrag");
		Assert.Equal("topSp2", cook.top[0].name);
		Assert.Contains("scene: B5 loaded", Run("call B4.endGame"));
		Assert.Equal(3, cook.bCount);
		Assert.Equal("extraSp5", cook.bItems[1].name);
		Assert.Equal(new Vector3(-50, 10, 0), cook.bPos[2]);
		Assert.Equal(new Vector3(5, 60, 0), cook.tPos);
	}

	[Fact]
	public void P7_B5_rebuilds_the_meal_and_nextStep_marks_the_burger_done()
	{
		// These cook fields stand in for what the earlier scenes would leave, and they must be set
		// before B5 loads so that it rebuilds the plate, burger, fries, glass and umbrella from
		// them.
		Run("set cook.plate[0] plateA\nset cook.bCount 2\nset cook.bItems cheese,salad\nset cook.tPos 0,50,0\nset cook.fry 1\nset cook.fryBox[0] boxA\nset cook.cool 1\nset cook.glass[0] glassA\nset cook.umberStat 1\nset cook.umber[0] umbA");
		// Had is turned off first, so its being active after nextStep shows that nextStep turned
		// it on.
		Run("scene B5\nset B5.Pipe.alpha 0\nset B5.next.interactable false\ncall B5.Had.SetActive false\ncall B5.toySelect 4");
		Assert.Equal("plateA", Get<Sprite>("B5.Plate.sprite").name);
		Assert.Equal(2, Get<Transform>("B5.bBound").childCount);
		Assert.Equal(new Vector3(0, 50, 0), Get<Vector3>("B5.Top.localPosition"));
		Assert.Equal("boxA", Get<Sprite>("B5.Fry.sprite").name);
		Assert.Equal("glassA", Get<Sprite>("B5.gColor.sprite").name);
		Assert.Equal("umbA", Get<Sprite>("B5.Umber.sprite").name);
		Assert.Equal(0f, Get<float>("B5.Pipe.alpha"));
		Assert.False(Get<bool>("B5.Icons[1].blocksRaycasts"));
		Assert.True(Get<bool>("B5.Icons[2].blocksRaycasts"));
		Assert.Equal("toySp4", Get<Sprite>("B5.Toy.sprite").name);
		Assert.Equal(1, cook.toyNo);
		Assert.True(Get<bool>("B5.next.interactable"));
		Run("call B5.nextStep");
		Assert.Equal(1, cook.Level[0]);
		Assert.True(Get<bool>("B5.Had.activeSelf"));
	}

	[Fact]
	public void P8_F1_four_peels_then_three_cuts()
	{
		// Three peels leave next off; the fourth gives sprite pot1Sp4, turns next on and stops
		// Hit1 taking clicks.
		Run("scene F1\nset F1.next.interactable false\ncall F1.clickPeeler\nmouse 10 10\ncall F1.dragPot1\ncall F1.peelPot\ncall F1.peelPot\ncall F1.peelPot");
		Assert.False(Get<bool>("F1.next.interactable"));
		Run("call F1.peelPot");
		Assert.Equal("pot1Sp4", Get<Sprite>("F1.Pot1.sprite").name);
		Assert.True(Get<bool>("F1.next.interactable"));
		Assert.False(Get<bool>("F1.Hit1.blocksRaycasts"));
		// Two cuts leave Hit2 taking clicks; the third gives pot2Sp3 and turns Hit2 off.
		Run("call F1.clickKnife\ncall F1.dragPot2\ncall F1.cutPot\ncall F1.cutPot");
		Assert.True(Get<bool>("F1.Hit2.blocksRaycasts"));
		Run("call F1.cutPot");
		Assert.Equal("pot2Sp3", Get<Sprite>("F1.Pot2.sprite").name);
		Assert.False(Get<bool>("F1.Hit2.blocksRaycasts"));
	}

	[Fact]
	public void P9_F2_fries_on_the_stove_until_offStove()
	{
		// After 2 seconds on the stove, fries2 is at alpha 0.5; the arrow is at full alpha only
		// after the further 5.1 seconds.
		Run("scene F2\nset F2.fries2.alpha 0\nset F2.Arrow[1].alpha 0\nset F2.next.interactable false\ncall F2.OnStove\nwait 2");
		Assert.Equal(0.5f, Get<float>("F2.fries2.alpha"), 2);
		Assert.True(Get<bool>("F2.Bubb[13].enableEmission"));
		Run("wait 5.1");
		Assert.Equal(1f, Get<float>("F2.Arrow[1].alpha"));
		Run("call F2.offStove");
		Assert.False(Get<bool>("F2.Bubb2.enableEmission"));
		Assert.True(Get<bool>("F2.next.interactable"));
	}

	[Fact]
	public void P10_F3_boxes_the_fries_and_hands_them_to_B5()
	{
		Run("scene F3\nset F3.next.interactable false\ncall F3.setBox 2\nmouse 40 -20\ncall F3.dragFry\ncall F3.dropFry");
		Assert.Equal("boxSp2", Get<Sprite>("F3.Box.sprite").name);
		Assert.False(Get<bool>("F3.fryBtn.blocksRaycasts"));
		Assert.True(Get<bool>("F3.next.interactable"));
		Assert.Contains("scene: B5 loaded", Run("call F3.nextStep"));
		// The short wait lets the newly loaded B5 run before its Fry sprite is read.
		Run("wait 0.02");
		Assert.Equal(1, cook.fry);
		Assert.Equal("boxSp2", Get<Sprite>("B5.Fry.sprite").name);
	}

	/// <summary>
	/// Places the four hit slots at x = -300, -100, 100 and 300 and drops the glass at (120,20),
	/// which is nearest the slot at 100, index 2.
	/// </summary>
	const string C1Slots = "scene C1\nnew Sfx AudioSource\nset C1.Water @Sfx\nset C1.next.interactable false\n"
		+ "set C1.Hit[0].localPosition -300,0,0\nset C1.Hit[1].localPosition -100,0,0\nset C1.Hit[2].localPosition 100,0,0\nset C1.Hit[3].localPosition 300,0,0\n"
		+ "mouse 120 20\ncall C1.dragGlass\ncall C1.dropGlass\n";

	[Fact]
	public void P11_C1_fills_the_glass_decorates_it_and_hands_it_to_B5()
	{
		// With the glass in slot 2, machine 2 leaves glass[2] at fill3 after 1.4 seconds.
		Run(C1Slots + "call C1.onMachine 2\nwait 1.4");
		Assert.Equal("fill3", Get<string>("C1.glass[2].state"));
		Assert.True(Get<bool>("C1.next.interactable"));
		Run("call C1.nextStep\ncall C1.setBtns 1\ncall C1.beginDrag 2\nmouse 0 0\ncall C1.dragItem 2\ncall C1.dropItem");
		Assert.Equal("glassSp2", cook.glass[0].name);
		Assert.Equal("itemSp6", Get<Sprite>("C1.Umberla.sprite").name);
		Run("call C1.setBtns 3\ncall C1.beginDrag 0\ncall C1.dragItem 0\ncall C1.dropItem");
		Assert.Equal("itemSp12", cook.fruit2[0].name);
		// The umbrella (buttons 1, item 2) and fruit2 (buttons 3, item 0) were placed, so only
		// umberStat and fruit2Stat are 1.
		Assert.Equal(new[] { 0, 1, 0, 1 }, new[] { cook.pipeStat, cook.umberStat, cook.fruitStat, cook.fruit2Stat });
		Assert.Contains("scene: B5 loaded", Run("call C1.nextStep"));
		Assert.Equal(1, cook.cool);
	}

	[Fact]
	public void C1_a_glass_off_every_slot_or_the_wrong_machine_does_nothing()
	{
		// A glass dropped at (500,500), away from every slot, leaves lstSelect at 6.
		Run("scene C1\nmouse 500 500\ncall C1.dragGlass\ncall C1.dropGlass");
		Assert.Equal(6, Get<int>("C1.lstSelect"));
		// With the glass in slot 2, machine 1 fills nothing: glass[1] keeps an empty state, no
		// sound plays and next stays off.
		Run(C1Slots + "call C1.onMachine 1\nwait 2");
		Assert.Equal(2, Get<int>("C1.lstSelect"));
		Assert.Equal("", Get<string>("C1.glass[1].state"));
		Assert.False(Get<bool>("Sfx.isPlaying"));
		Assert.False(Get<bool>("C1.next.interactable"));
	}

	[Fact]
	public void checkHit_finds_overlap_and_misses_apart()
	{
		// Hit[0] at (100,0) and the glass at (120,20) overlap; each position that follows moves
		// the glass 160 away in x or 120 away in y from Hit[0], and each must miss.
		string hit = "call cook.checkHit @C1.Hit[0] @C1.eGlass";
		Assert.Contains("returned: 1", Run("scene C1\nset C1.Hit[0].localPosition 100,0,0\nset C1.eGlass.localPosition 120,20,0\n" + hit));
		foreach (string apart in new[] { "260,20,0", "-60,20,0", "120,120,0", "120,-120,0" })
			Assert.Contains("returned: 0", Run("set C1.eGlass.localPosition " + apart + "\n" + hit));
	}
}
