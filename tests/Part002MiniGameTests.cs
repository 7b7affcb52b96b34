/*
 * Drives the cooking mini-game scenes and one potato level through text scripts that the Scene
 * base runs, then reads object state back with Get. Each scene constant creates the objects, wires
 * fields by path, places them and hides what the level shows later. The Drag helper replays an
 * EventTrigger drag by calling a begin, drag and end handler in that order. Several levels get
 * both a full run to their end (next button, a saved pref or a loaded scene) and a run that drops
 * too far away and leaves the level state as it was.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Part002MiniGameTests : Scene
{
	// the handlers the scene's EventTriggers call on begin drag, drag and end drag
	const string Fry = "SamosaFry.beginDragSamosa SamosaFry.onDragSamosa SamosaFry.EndDragSamosa";
	const string RollObj = "SamoseRoll.beginDragObj SamoseRoll.onDragObj SamoseRoll.EndDragObj";
	const string RollSamosa = "SamoseRoll.beginDragSamosa SamoseRoll.onDragSamosa SamoseRoll.EndDragSamosa";
	const string Knife = "chickenManager_quatedex.KnifeBeginDrag chickenManager_quatedex.KnifeOnDrag chickenManager_quatedex.KnifeEndDrag";
	const string Chicken = "chickenMix_quatedex.plainChicknBeginDrag chickenMix_quatedex.PlainChicknOnDrag chickenMix_quatedex.PlainChicknEndDrag";
	const string Pork = "chickenMix_quatedex.porkBeginDrag chickenMix_quatedex.PorkOnDrag chickenMix_quatedex.PorkEndDrag";
	/// <summary>
	/// Starts the oil jar at x -5 and the samosa bowl and RunObj at x 5, with the fry bar at scale
	/// 0 and pan slots [0] and [3] hidden, so the tests can watch them change. A `#n` value is
	/// indexed only from 0 to n-1 in the tests below.
	/// </summary>
	const string SamosaFryScene = "scene SamosaFry\nnew OnOff Image CanvasGroup Button\nnew oilJar-0 Image CanvasGroup\nnew samosaBowl-1 Image CanvasGroup\n"
		+ "set SamosaFry.onBtn @OnOff\nset SamosaFry.oilJar @oilJar-0\nset SamosaFry.samosaBowl @samosaBowl-1\nset SamosaFry.samosaOnBowl #4\nset SamosaFry.samosaOnPan #4\n"
		+ "set SamosaFry.samosaOnPanFry #4\nset SamosaFry.onBtnSpr #2\nset oilJar-0.localPosition -5,0,0\nset samosaBowl-1.localPosition 5,0,0\nset SamosaFry.RunObj.localPosition 5,0,0\n"
		+ "set SamosaFry.bar.localScale 0,1,1\ncall SamosaFry.samosaOnPan[0].SetActive false\ncall SamosaFry.samosaOnPan[3].SetActive false\ncall SamosaFry.Tray.SetActive false\n"
		+ "call SamosaFry.oil.SetActive false\ncall SamosaFry.nextBtn.SetActive false\non OnOff.onClick SamosaFry.onOffControl";
	/// <summary>
	/// Places the bowl, roller, knife and masala bowl apart, with the final dough at scale 0.4. The
	/// two Samosa objects start hidden, and the closing wait 1.1 lets the level settle before the
	/// first drag.
	/// </summary>
	const string SamoseRollScene = "scene SamoseRoll\nnew Bowl-0 Image CanvasGroup\nnew Roller-1 Image CanvasGroup\nnew Knife-2 Image CanvasGroup\nnew masalaBowl-3 Image CanvasGroup\n"
		+ "new Samosa-0 Image CanvasGroup\nnew Samosa-1 Image CanvasGroup\nset SamoseRoll.Bowl @Bowl-0\nset SamoseRoll.roller @Roller-1\nset SamoseRoll.masalaBowl @masalaBowl-3\n"
		+ "set SamoseRoll.Tools #1\nset SamoseRoll.Tools[0] @Knife-2\nset SamoseRoll.samosa @Samosa-0,@Samosa-1\nset SamoseRoll.cutBtn #4\nset SamoseRoll.samosaOnBowl #4\nset SamoseRoll.cutSpr #11\n"
		+ "set Bowl-0.localPosition -5,0,0\nset Roller-1.localPosition 5,0,0\nset Knife-2.localPosition 5,3,0\nset masalaBowl-3.localPosition -5,3,0\nset SamoseRoll.runObj.localPosition -5,0,0\nset SamoseRoll.samosaOnBowl[0].localPosition 8,-3,0\n"
		+ "set SamoseRoll.doughFinal.localScale 0.4,0.4,0.4\ncall SamoseRoll.doughFinal.SetActive false\ncall SamoseRoll.doughSmall.SetActive false\ncall SamoseRoll.nextBtn.SetActive false\n"
		+ "call Samosa-0.SetActive false\ncall Samosa-1.SetActive false\ncall SamoseRoll.samosaOnBowl[3].SetActive false\nwait 1.1";
	/// <summary>
	/// The plate starts at x -8 and PlateEndPos is at -5; the U22 test finds the chicken at -5
	/// after one second. Next's click is wired to nextScene.
	/// </summary>
	const string ChickenScene = "scene chickenManager_quatedex\nnew Chicken-0 Image CanvasGroup in chickenManager_quatedex.chickenPlate\nnew Knife-1 Image CanvasGroup\nnew Next Image CanvasGroup Button\n"
		+ "set chickenManager_quatedex.chicken @Chicken-0\nset chickenManager_quatedex.knife @Knife-1\nset chickenManager_quatedex.nextbtn @Next\nset chickenManager_quatedex.chickenslices #2\n"
		+ "set chickenManager_quatedex.HitValue 2\nset Knife-1.localPosition 5,0,0\nset chickenManager_quatedex.chickenPlate.localPosition -8,0,0\n"
		+ "set chickenManager_quatedex.PlateEndPos.localPosition -5,0,0\nset chickenManager_quatedex.tablehit.localPosition 0,2,0\ncall chickenManager_quatedex.chickenOnTable.SetActive false\n"
		+ "on Next.onClick chickenManager_quatedex.nextScene";
	/// <summary>
	/// Two chickens sit on Cplate and two porks on Pplate, each with a masala slot target at x 5.
	/// HitValue 2 is the same value ChickenScene uses.
	/// </summary>
	const string ChickenMixScene = "scene chickenMix_quatedex\nnew chicken-0 Image CanvasGroup in chickenMix_quatedex.Cplate\nnew chicken-1 Image CanvasGroup in chickenMix_quatedex.Cplate\n"
		+ "new pork-0 Image CanvasGroup in chickenMix_quatedex.Pplate\nnew pork-1 Image CanvasGroup in chickenMix_quatedex.Pplate\nnew Next Image CanvasGroup Button\n"
		+ "set chickenMix_quatedex.chickenplate @chicken-0,@chicken-1\nset chickenMix_quatedex.porkPlate @pork-0,@pork-1\nset chickenMix_quatedex.nextBtn @Next\n"
		+ "set chickenMix_quatedex.masalaApliedChickenP #2\nset chickenMix_quatedex.finalPorkChicken #2\nset chickenMix_quatedex.MasalaChicken #2\nset chickenMix_quatedex.HitValue 2\n"
		+ "set chicken-0.localPosition -5,0,0\nset chicken-1.localPosition -5,-2,0\nset pork-0.localPosition -5,3,0\nset pork-1.localPosition -5,5,0\n"
		+ "set chickenMix_quatedex.masalaApliedChickenP[0].localPosition 5,0,0\nset chickenMix_quatedex.masalaApliedChickenP[1].localPosition 5,-2,0\n"
		+ "call chickenMix_quatedex.masalaApliedChickenP[0].SetActive false\ncall chickenMix_quatedex.finalPorkChicken[1].SetActive false\non Next.onClick chickenMix_quatedex.nextScene";

	/// <summary>A drag as the scene's EventTrigger sends it (only to an object taking the pointer): begin on obj, the pointer to each point with a drag event, end.</summary>
	void Drag(string handlers, string obj, params string[] points)
	{
		string[] h = handlers.Split(' ');
		// A real EventTrigger only reaches an object that is active in the hierarchy and blocks
		// raycasts, so this check fails the test instead of calling handlers on an object a player
		// could not touch.
		Assert.True(Get<bool>(obj + ".activeInHierarchy") && Get<bool>(obj + ".blocksRaycasts"), obj + " does not take the pointer");
		// Only the begin call gets the object; the drag and end calls act wherever the last mouse
		// line put the pointer. For example, Drag(Fry, "oilJar-0", "1 1") runs "call
		// SamosaFry.beginDragSamosa @oilJar-0", "mouse 1 1", "call SamosaFry.onDragSamosa", "call
		// SamosaFry.EndDragSamosa". With no points, begin is followed directly by end.
		Run("call " + h[0] + " @" + obj + string.Concat(points.Select(xy => "\nmouse " + xy + "\ncall " + h[1])) + "\ncall " + h[2]);
	}

	/// <summary>
	/// Reads the object's own active flag, so a child under a hidden parent can still read true.
	/// </summary>
	bool Active(string path) { return Get<bool>(path + ".activeSelf"); }

	[Fact]
	public void U19_PotatocutSF_potato_onto_the_plate_brings_the_slicer()
	{
		// The potato starts at 5,5 with the plate potato hidden and the slicer at scale 0; wait
		// 0.8 is long enough for the hand to appear.
		Run("scene PotatocutSF\nnew Potato-0 Image CanvasGroup\nset Potato-0.localPosition 5,5,0\ncall PotatocutSF.PotataeonPlate1.SetActive false\nset PotatocutSF.slicer.localScale 0,0,0\nwait 0.8");
		Assert.True(Active("PotatocutSF.Hand"));
		Drag("PotatocutSF.BeginDrag PotatocutSF.OnDrag PotatocutSF.EndDrag", "Potato-0", "1 1");
		Assert.False(Active("Potato-0"));
		Assert.True(Active("PotatocutSF.PotataeonPlate1"));
		Assert.False(Active("PotatocutSF.Hand"));
		Run("wait 1");
		// One second after the drop, the slicer has grown to full width and Plate1 has shrunk to
		// zero (to 3 decimals).
		Assert.Equal(1f, Get<Vector3>("PotatocutSF.slicer.localScale").x);
		Assert.Equal(0f, Get<Vector3>("PotatocutSF.Plate1.localScale").x, 3);
	}

	[Fact]
	public void U20_SamosaFry_oil_four_samosas_fry_then_stove_off_ends_the_level()
	{
		Run(SamosaFryScene);
		// The first click turns the stove on and swaps the button to the second on/off sprite.
		Run("click OnOff");
		Assert.Same(Get<Sprite>("SamosaFry.onBtnSpr[1]"), Get<Sprite>("OnOff.sprite"));
		// Once on, the button stops taking the pointer, and Run returns the refusal text instead
		// of throwing.
		Assert.Contains("does not take the pointer", Run("click OnOff"));
		Drag(Fry, "oilJar-0", "1 1");
		Assert.True(Active("SamosaFry.oil"));
		// After 3.1 seconds the oil animation object has gone.
		Run("wait 3.1");
		Assert.False(Active("SamosaFry.oilAnim"));
		// Each drag of the bowl to 3,0 moves one samosa; the fourth fills pan slot [3] and starts
		// the loader.
		for (int i = 0; i < 4; i++)
			Drag(Fry, "samosaBowl-1", "3 0");
		Assert.True(Active("SamosaFry.samosaOnPan[3]"));
		Assert.True(Active("SamosaFry.loader"));
		Run("wait 4");
		// Four seconds into the fry, the bar is about half full (0.4 to 0.6). After 8.1 seconds in
		// all, the pan and loader have cleared.
		Assert.InRange(Get<Vector3>("SamosaFry.bar.localScale").x, 0.4f, 0.6f);
		Run("wait 4.1");
		Assert.False(Active("SamosaFry.samosaOnPan[3]"));
		Assert.False(Active("SamosaFry.loader"));
		// A second click of OnOff now ends the level: tray and next button appear, the table items
		// hide, and MyMenu0 is stored as 1.
		Run("click OnOff");
		Assert.True(Active("SamosaFry.Tray"));
		Assert.False(Active("SamosaFry.tableItem"));
		Assert.True(Active("SamosaFry.nextBtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("MyMenu0"));
	}

	[Fact]
	public void SamosaFry_refuses_oil_and_samosa_dropped_too_far_from_the_stove()
	{
		// The stove is switched on first so that only distance decides the drops.
		Run(SamosaFryScene + "\nclick OnOff");
		// The oil is dropped at 0,2.5 (the accepted drop is at 1,1); the jar stays visible, no oil
		// appears, and the jar returns to its start x of -5.
		Drag(Fry, "oilJar-0", "0 2.5");
		Assert.True(Active("oilJar-0"));
		Assert.False(Active("SamosaFry.oil"));
		Assert.Equal(-5f, Get<Vector3>("oilJar-0.position").x);
		// The samosa is dropped at 4.5,0 (the accepted drop is at 3,0); nothing moves to the pan,
		// samosaCount stays 0, and RunObj goes back to x 5.
		Drag(Fry, "samosaBowl-1", "4.5 0");
		Assert.True(Active("SamosaFry.samosaOnBowl[0]"));
		Assert.False(Active("SamosaFry.samosaOnPan[0]"));
		Assert.Equal(0, Get<int>("SamosaFry.samosaCount"));
		Assert.Equal(5f, Get<Vector3>("SamosaFry.RunObj.position").x);
	}

	[Fact]
	public void U21_SamoseRoll_two_doughs_rolled_cut_filled_and_wrapped_fill_the_bowl()
	{
		Run(SamoseRollScene);
		// Each round makes two samosas, so two rounds reach the four bowl slots.
		for (int round = 0; round < 2; round++)
		{
			Drag(RollObj, "Bowl-0", "0.5 0.5");
			Assert.True(Active("SamoseRoll.doughSmall"));
			// 310 drag events at the same point roll the dough from 0.4 to at least full scale;
			// after that the roller stops taking the pointer.
			Drag(RollObj, "Roller-1", Enumerable.Repeat("0 0.5", 310).ToArray());
			Assert.True(Get<Vector3>("SamoseRoll.doughFinal.localScale").x >= 1);
			Assert.False(Get<bool>("Roller-1.blocksRaycasts"));
			Run("wait 1.1");
			Drag(RollObj, "Knife-2", "0.5 0.5");
			// wrapSamosa is called directly, with the step index as its argument, between the tool
			// drags.
			Run("wait 1.1\ncall SamoseRoll.wrapSamosa 0\ncall SamoseRoll.wrapSamosa 0\ncall SamoseRoll.wrapSamosa 0");
			Drag(RollObj, "masalaBowl-3", "0.5 0.5");
			Run("call SamoseRoll.wrapSamosa 1\nwait 1.1");
			// Samosa-0 is dropped at 8,-3, where bowl slot [0] was placed.
			Drag(RollSamosa, "Samosa-0", "8 -3");
			Run("call SamoseRoll.wrapSamosa 2\ncall SamoseRoll.wrapSamosa 2\ncall SamoseRoll.wrapSamosa 2");
			Drag(RollObj, "masalaBowl-3", "0.5 0.5");
			Run("call SamoseRoll.wrapSamosa 3");
			// cutCount reads 11 in both rounds, the same as the number of cutSpr entries.
			Assert.Equal(11, Get<int>("SamoseRoll.cutCount"));
			Assert.False(Active("SamoseRoll.nextBtn"));
			Drag(RollSamosa, "Samosa-1", "8 -3");
			// The samosa count grows by two each round: 2 after the first and 4 after the second.
			// Only then is the next button shown.
			Assert.Equal(2 * round + 2, Get<int>("SamoseRoll.samosaCount"));
		}
		Assert.True(Active("SamoseRoll.samosaOnBowl[3]"));
		Assert.True(Active("SamoseRoll.nextBtn"));
	}

	[Fact]
	public void SamoseRoll_refuses_the_dough_dropped_too_far_from_the_tray()
	{
		Run(SamoseRollScene);
		// The bowl is dropped at 0,2.5 instead of 0.5,0.5. No dough appears, the roller stays off
		// the pointer, the bowl still takes it, and runObj returns to x -5.
		Drag(RollObj, "Bowl-0", "0 2.5");
		Assert.False(Active("SamoseRoll.doughSmall"));
		Assert.False(Get<bool>("Roller-1.blocksRaycasts"));
		Assert.True(Get<bool>("Bowl-0.blocksRaycasts"));
		Assert.Equal(-5f, Get<Vector3>("SamoseRoll.runObj.position").x, 3);
	}

	[Fact]
	public void U22_chickenManager_chicken_on_the_table_cut_then_next_loads_chickenMix()
	{
		// After one second the chicken has reached x -5 with its plate but does not take the
		// pointer yet; it does after 0.6 seconds more, while the knife still does not.
		Run(ChickenScene + "\nwait 1");
		Assert.Equal(-5f, Get<Vector3>("Chicken-0.position").x, 3);
		Assert.False(Get<bool>("Chicken-0.blocksRaycasts"));
		Run("wait 0.6");
		Assert.True(Get<bool>("Chicken-0.blocksRaycasts"));
		Assert.False(Get<bool>("Knife-1.blocksRaycasts"));
		// Dropping the chicken at 0,1 (the table hit point is at 0,2) hides it, shows the chicken
		// on the table and hands the pointer to the knife.
		Drag(Knife, "Chicken-0", "0 1");
		Assert.False(Active("Chicken-0"));
		Assert.True(Get<bool>("Knife-1.blocksRaycasts"));
		Assert.True(Active("chickenManager_quatedex.chickenOnTable"));
		// The knife drag puts the knifecut animator into its knifecut state; 0.8 seconds later the
		// second slice shows and the table chicken hides.
		Drag(Knife, "Knife-1", "1 2");
		Assert.Equal("knifecut", Get<string>("chickenManager_quatedex.knifecut.state"));
		Run("wait 0.8");
		Assert.True(Active("chickenManager_quatedex.chickenslices[1]"));
		Assert.False(Active("chickenManager_quatedex.chickenOnTable"));
		// Run's output records the scene load that nextScene asks for.
		Assert.Contains("scene: chickenMix loaded", Run("click Next"));
	}

	[Fact]
	public void U23_chickenMix_chickens_dipped_and_porks_added_then_next_loads_chickenFry1()
	{
		Run(ChickenMixScene + "\nwait 1");
		Assert.True(Get<bool>("chicken-0.activeInHierarchy"));
		// Each chicken passes through 0.5,0 before reaching its masala slot at x 5; the second
		// chicken ends with the MasalaChicken[1] sprite.
		Drag(Chicken, "chicken-0", "0.5 0", "5 0");
		Drag(Chicken, "chicken-1", "0.5 0", "5 -2");
		Assert.Equal(Get<Sprite>("chickenMix_quatedex.MasalaChicken[1]"), Get<Sprite>("chicken-1.sprite"));
		Assert.True(Active("chickenMix_quatedex.masalaApliedChickenP[0]"));
		// After 1.1 seconds the porks become active in the hierarchy and can be dragged.
		Run("wait 1.1");
		Assert.True(Get<bool>("pork-0.activeInHierarchy"));
		Drag(Pork, "pork-0", "0 1");
		Drag(Pork, "pork-1", "0 1");
		Assert.True(Active("chickenMix_quatedex.finalPorkChicken[1]"));
		// count is 4 after two chickens and two porks.
		Assert.Equal(4, Get<int>("chickenMix_quatedex.count"));
		Assert.Contains("scene: chickenFry1 loaded", Run("wait 1\nclick Next"));
	}

	[Fact]
	public void Chicken_levels_refuse_drops_too_far_from_table_bowl_or_plate()
	{
		// wait 1.6 covers the 1.6 seconds U22 needed before the chicken took the pointer.
		Run(ChickenScene + "\nwait 1.6");
		// The chicken is dropped at 0,-0.5 instead of 0,1; it stays visible, the table chicken
		// stays hidden, and it goes back to x -5.
		Drag(Knife, "Chicken-0", "0 -0.5");
		Assert.True(Active("Chicken-0"));
		Assert.False(Active("chickenManager_quatedex.chickenOnTable"));
		Assert.Equal(-5f, Get<Vector3>("Chicken-0.position").x, 3);
		Run(ChickenMixScene + "\nwait 1");
		// One drag skips 0.5,0 and jumps from 3,3; the other ends at 5,3 instead of its slot at
		// 5,0. After both, no masala chicken shows and count stays 0.
		Drag(Chicken, "chicken-0", "3 3", "5 0");
		Drag(Chicken, "chicken-0", "0.5 0", "5 3");
		Assert.True(Active("chicken-0"));
		Assert.False(Active("chickenMix_quatedex.masalaApliedChickenP[0]"));
		Assert.Equal(0, Get<int>("chickenMix_quatedex.count"));
	}
}
