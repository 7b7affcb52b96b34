/*
 * These tests drive the donut scenes D1 to D4 and the soup scenes S1 to S3 with text scripts
 * passed to Run, then read object state with Get<T> and the shared cook fields. Each test loads a
 * scene and first sets the value it will check to the opposite of what it expects, so a change
 * proves that a handler ran. It then calls handlers in the order a player would, and uses wait to
 * move time past timed steps. Some tests seed cook first, because D3 and D4 read what an earlier
 * scene stored there. Assert.Contains on Run's output checks which scene a step loaded.
 */
using UnityEngine;
using Xunit;

/// <summary>Part 001, donut (D1 to D4) and soup (S1 to S3).</summary>
public class Part001DonutSoupTests : Scene
{
	[Fact]
	public void P12_D1_mixes_each_ingredient_in_its_turn()
	{
		// Two audio sources are created and plugged into Mix and End so that their isPlaying can
		// be read later. Cheese, blend and next start locked and the dough starts hidden, so each
		// later unlock or fade is visible.
		Run("""
			scene D1
			new SfxA AudioSource
			new SfxB AudioSource
			set D1.Mix @SfxA
			set D1.End @SfxB
			set D1.pCheese.interactable false
			set D1.pBlend.interactable false
			set D1.Dough.alpha 0
			set D1.next.interactable false
			call D1.dragFlour
			call D1.dropFlour
			wait 4.9
			""");
		// At 4.9 seconds the cheese piece is still locked and the flour is hidden. The extra 0.12
		// seconds moves past 5 seconds, so the unlock must fall between 4.9 and 5.02 seconds after
		// the flour drop.
		Assert.False(Get<bool>("D1.pCheese.interactable"));
		Assert.Equal(0f, Get<float>("D1.Flour.alpha"));
		Run("wait 0.12");
		Assert.True(Get<bool>("D1.pCheese.interactable"));
		Assert.Equal(1f, Get<float>("D1.Flour.alpha"));
		// The ingredients are dropped in turn, with 5-second waits where a stage must finish
		// first. The closing 1.8 seconds lets the egg animation reach its "egg" state, which also
		// unlocks blend.
		Run("call D1.dropCheese\ncall D1.dropSugar\nwait 5\ncall D1.dropWater\nwait 5\ncall D1.dropCheese2\ncall D1.dropEgg\nwait 1.8");
		Assert.Equal("egg", Get<string>("D1.eggAni.state"));
		Assert.True(Get<bool>("D1.pBlend.interactable"));
		// 3.1 seconds after the blend drop, the mix sound has stopped, the end sound plays and the
		// dough is shown, but next stays locked. It opens within the following 2 seconds.
		Run("call D1.dropBlend\nwait 3.1");
		Assert.False(Get<bool>("SfxA.isPlaying"));
		Assert.True(Get<bool>("SfxB.isPlaying"));
		Assert.Equal(1f, Get<float>("D1.Dough.alpha"));
		Assert.False(Get<bool>("D1.next.interactable"));
		Run("wait 2");
		Assert.True(Get<bool>("D1.next.interactable"));
	}

	[Fact]
	public void P13_D2_rolls_the_dough_dyes_and_cuts_the_donut()
	{
		// The dough starts at scale 0.99, and one roll with the pointer at 0,0 gives 0.995. Each
		// roll inside the hit area therefore adds 0.005 to x.
		Run("scene D2\nset D2.dough.localScale 0.99,0.99,1\nset D2.next2.interactable false\nmouse 0 0\ncall D2.dragDough");
		Assert.Equal(0.995f, Get<Vector3>("D2.dough.localScale").x, 3);
		// After three more rolls the roller stops taking raycasts and the tray animator reaches
		// "in2".
		Run("call D2.dragDough\ncall D2.dragDough\ncall D2.dragDough");
		Assert.False(Get<bool>("D2.roller.blocksRaycasts"));
		Assert.Equal("in2", Get<string>("D2.Tray.state"));
		// Dye index 3 picked in beginDrag sets the Dye sprite, cook.donutNo and cook.donut[0]
		// alike, so later scenes see the same choice.
		Run("call D2.beginDrag 3\nmouse 50 50\ncall D2.dragBtn\ncall D2.dropBtn");
		Assert.Equal("dyeSp3", Get<Sprite>("D2.Dye.sprite").name);
		Assert.Equal(3, cook.donutNo);
		Assert.Equal("donutSp3", cook.donut[0].name);
		// clearDonut works in two stages: the first call hides the dough, and the second enables
		// next2 and hides the dye.
		Run("call D2.nextStep\ncall D2.clearDonut");
		Assert.Equal(0f, Get<float>("D2.dough.alpha"));
		Run("call D2.clearDonut");
		Assert.True(Get<bool>("D2.next2.interactable"));
		Assert.Equal(0f, Get<float>("D2.Dye.alpha"));
	}

	[Fact]
	public void D2_rolling_outside_the_hit_area_does_not_grow_the_dough()
	{
		// The hit area is moved to 0,-200. Rolls at 300,300 fall outside it and leave the scale at
		// one. A roll at 0,-180 counts as inside and gives 1 + 0.005 = 1.005.
		Run("scene D2\nset D2.hit.localPosition 0,-200,0\nmouse 300 300\ncall D2.dragDough\ncall D2.dragDough");
		Assert.Equal(Vector3.one, Get<Vector3>("D2.dough.localScale"));
		Run("mouse 0 -180\ncall D2.dragDough");
		Assert.Equal(1.005f, Get<Vector3>("D2.dough.localScale").x, 3);
	}

	[Fact]
	public void P14_D3_fries_the_chosen_donut()
	{
		// cook is seeded as if D2 had chosen donut 2 with a "dough2" sprite. One second after
		// OnStove, Donut shows that sprite and Donut2 shows donutSp2, fading in and already at
		// 0.25 alpha.
		Run("set cook.donutNo 2\nset cook.donut[0] dough2\nscene D3\nnew Sfx AudioSource\nset D3.Boil @Sfx\nset D3.Donut2.alpha 0\nset D3.next.interactable false\ncall D3.OnStove\nwait 1");
		Assert.Equal("dough2", Get<Sprite>("D3.Donut.sprite").name);
		Assert.Equal("donutSp2", Get<Sprite>("D3.Donut2.sprite").name);
		Assert.Equal(0.25f, Get<float>("D3.Donut2.alpha"), 2);
		Assert.True(Get<bool>("Sfx.isPlaying"));
		// After another 6 seconds, offStove stops the boil sound and the bubble emission and
		// unlocks next.
		Run("wait 6\ncall D3.offStove");
		Assert.False(Get<bool>("Sfx.isPlaying"));
		Assert.False(Get<bool>("D3.Bubb[1].enableEmission"));
		Assert.True(Get<bool>("D3.next.interactable"));
	}

	[Fact]
	public void P15_D4_creams_lines_sprinkles_and_eyes_the_donut()
	{
		// The dItem tag is set to "ext" before decorating. Dropping cream stores a cream sprite in
		// cook.donutCream[0], and the Cream renderer stays at 0 alpha until nextStep fades it in.
		Run("set cook.donutNo 1\nscene D4\nset D4.dItem.tag ext\ncall D4.beginCream 2\ncall D4.dropCream");
		Assert.Equal("creamSp6", cook.donutCream[0].name);
		Assert.Equal(0f, Get<float>("D4.Cream.canvasRenderer.alpha"));
		// setBtns 0 selects the cone group. beginBtn 3 plays "cone 4" and stores lineSp7 in
		// cook.donutCone[0].
		Run("wait 1\ncall D4.nextStep\nwait 0.5\ncall D4.setBtns 0\ncall D4.beginBtn 3\ncall D4.dropBtn");
		Assert.Equal(1f, Get<float>("D4.Cream.canvasRenderer.alpha"));
		Assert.Equal(1f, Get<float>("D4.Icons[1].alpha"));
		Assert.Equal("cone 4", Get<string>("D4.coneAni.state"));
		Assert.Equal("lineSp7", cook.donutCone[0].name);
		// In group 2 the eye buttons set the Eye sprite and cook.eye to 1 and enable noBtn.
		// clearEye then resets cook.eye to 0 and hides the Eye.
		Run("call D4.setBtns 2\ncall D4.beginBtn 1\ncall D4.dropBtn");
		Assert.True(Get<bool>("D4.noBtn.interactable"));
		Assert.Equal("dItemsSp9", Get<Sprite>("D4.Eye.sprite").name);
		Assert.Equal(1, cook.eye);
		Run("call D4.clearEye");
		Assert.Equal(0, cook.eye);
		Assert.Equal(0f, Get<float>("D4.Eye.alpha"));
		// In group 1 an item is dropped at 10,70 and becomes the first child of Bound. nextStep
		// then stores the count in cook.dCount, marks Level[1] and shows done.
		Run("call D4.setBtns 1\ncall D4.beginBtn 0\nmouse 10 70\ncall D4.dropBtn\ncall D4.nextStep");
		Assert.Equal("dItemsSp4", Get<Transform>("D4.Bound").GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal(2, cook.dCount);
		Assert.Equal(1, cook.Level[1]);
		Assert.Equal(1f, Get<float>("D4.done.alpha"));
	}

	[Fact]
	public void D4_done_with_no_decoration_stores_the_level_the_eye_and_no_items()
	{
		// With no decoration placed, two nextSteps reset the seeded dCount of 2 to 0, mark
		// Level[1] and copy Eye's local position into cook.eyePos.
		Run("set cook.dCount 2\nscene D4\nset D4.Eye.localPosition 3,4,0\ncall D4.nextStep\ncall D4.nextStep");
		Assert.Equal(0, cook.dCount);
		Assert.Equal(1, cook.Level[1]);
		Assert.Equal(new Vector3(3, 4, 0), cook.eyePos);
	}

	[Fact]
	public void P16_S1_six_cuts_then_next_loads_S2()
	{
		// After the knife click, five cuts leave next locked.
		Run("scene S1\nset S1.next.interactable false\ncall S1.clickKnife\nmouse 5 5\ncall S1.dragChick\ncall S1.cutChick\ncall S1.cutChick\ncall S1.cutChick\ncall S1.cutChick\ncall S1.cutChick");
		Assert.False(Get<bool>("S1.next.interactable"));
		// The sixth cut shows cChickSp7 and unlocks next, which then loads S2.
		Run("call S1.cutChick");
		Assert.Equal("cChickSp7", Get<Sprite>("S1.cChick.sprite").name);
		Assert.True(Get<bool>("S1.next.interactable"));
		Assert.Contains("scene: S2 loaded", Run("call S1.nextStep"));
	}

	[Fact]
	public void P17_S2_cooks_every_ingredient_in_its_turn()
	{
		// Setup for S2 mirrors D1: two plugged-in sources, locked pieces, a hidden soup, and next
		// not taking raycasts.
		Run("""
			scene S2
			new SfxA AudioSource
			new SfxB AudioSource
			set S2.Mix @SfxA
			set S2.Rev @SfxB
			set S2.tChick.interactable false
			set S2.tCarrot.interactable false
			set S2.Soup.alpha 0
			set S2.next.blocksRaycasts false
			call S2.onOffStove
			call S2.dropWater
			wait 4.9
			""");
		// onOffStove swaps the stove sprite and starts the pan smoke. The chick then unlocks
		// between 4.9 and 5.02 seconds after the water drop, while the carrot stays locked.
		Assert.Equal("onSp1", Get<Sprite>("S2.onOff.sprite").name);
		Assert.True(Get<bool>("S2.panSmoke.isPlaying"));
		Assert.False(Get<bool>("S2.tChick.interactable"));
		Run("wait 0.12");
		Assert.True(Get<bool>("S2.tChick.interactable"));
		Assert.False(Get<bool>("S2.tCarrot.interactable"));
		// Dropping the chick and then the onion unlocks the carrot.
		Run("call S2.dropChick\ncall S2.dragOnion\ncall S2.dropOnion");
		Assert.True(Get<bool>("S2.tCarrot.interactable"));
		// The remaining drops run with no waits between them. Afterwards pepper is in "pour2", and
		// next takes raycasts while still at 0 alpha.
		Run("""
			call S2.dropCarrot
			call S2.dropGarlic
			call S2.dropNuts
			call S2.dropPasta
			call S2.dropVerm
			call S2.dropSauce
			call S2.dropCori
			call S2.dropPudi
			call S2.dropSalt
			call S2.dropPepper
			call S2.dropSpoon
			""");
		Assert.Equal("pour2", Get<string>("S2.pepperAni.state"));
		Assert.Equal(0f, Get<float>("S2.next.alpha"));
		Assert.True(Get<bool>("S2.next.blocksRaycasts"));
		// 5.1 seconds later the soup is shown, the second sound plays and next reaches full alpha.
		Run("wait 5.1");
		Assert.Equal(1f, Get<float>("S2.Soup.alpha"));
		Assert.True(Get<bool>("SfxB.isPlaying"));
		Assert.Equal(1f, Get<float>("S2.next.alpha"));
	}

	[Fact]
	public void P18_S3_chooses_the_bowl_marks_the_soup_done_and_loads_Selection()
	{
		// ChangeSoup is called twice, and only the last choice, 4, stays in cook.soup[0]. Either
		// call unlocks next.
		Run("scene S3\nset S3.next.interactable false\ncall S3.ChangeSoup 1\ncall S3.ChangeSoup 4");
		Assert.Equal("soupSp4", cook.soup[0].name);
		Assert.True(Get<bool>("S3.next.interactable"));
		// The first nextStep marks Level[2] and starts the smoke. The second loads Selection.
		Run("call S3.nextStep");
		Assert.Equal(1, cook.Level[2]);
		Assert.True(Get<bool>("S3.smoke.isPlaying"));
		Assert.Contains("scene: Selection loaded", Run("call S3.nextStep"));
	}
}
