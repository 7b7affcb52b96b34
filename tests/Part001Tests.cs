/*
 * These tests cover the main menu, B1, Selection and Final scenes, the exit panel, the background
 * music and the mute buttons, using the same Run and Get helpers. Selection and Final rebuild
 * dishes from cook, so each such test fills cook before loading the scene and waits a frame for
 * start-up code to run. Audio tests create sources tagged BG or Music so that the mute handlers
 * have something to act on. The drag test uses trigger commands to send collider exits by name.
 */
using UnityEngine;
using Xunit;

public class Part001Tests : Scene
{
	[Fact]
	public void P1_Mainmenu_enables_play_after_two_seconds()
	{
		// Play starts hidden and locked. After 0.1 seconds obj1 is partway through growing, with x
		// between 0.01 and 0.5.
		Run("scene Mainmenu\nset Mainmenu.play.alpha 0\nset Mainmenu.play.interactable false\nwait 0.1");
		Assert.InRange(Get<Vector3>("Mainmenu.obj1.localScale").x, 0.01f, 0.5f);
		// At 1.9 seconds play is still locked. By 2.1 seconds it is unlocked, obj1 is at full
		// scale and the circle has rotated.
		Run("wait 1.8");
		Assert.False(Get<bool>("Mainmenu.play.interactable"));
		Run("wait 0.2");
		Assert.True(Get<bool>("Mainmenu.play.interactable"));
		Assert.Equal(1f, Get<Vector3>("Mainmenu.obj1.localScale").x, 3);
		Assert.NotEqual(0f, Get<Vector3>("Mainmenu.circle.localEulerAngles").z);
	}

	[Fact]
	public void P3_B1_ChangePlate_shows_plate_and_setBun_loads_B2()
	{
		// ChangePlate 3 shows plateSprite3 and unlocks next. Assert.Same checks that cook.plate[0]
		// holds that same Sprite object, not an equal copy.
		Run("scene B1\nset B1.next.interactable false\ncall B1.ChangePlate 3");
		Assert.Equal("plateSprite3", Get<Sprite>("B1.Plate.sprite").name);
		Assert.True(Get<bool>("B1.next.interactable"));
		Assert.Same(Get<Sprite>("B1.plateSprite[3]"), cook.plate[0]);
		// setBun's output reports the load, and Application.loadedLevelName confirms that B2 is
		// now current.
		Assert.Contains("scene: B2 loaded", Run("call B1.setBun"));
		Assert.Equal("B2", Application.loadedLevelName);
	}

	[Fact]
	public void P2_Selection_ticks_and_rebuilds_each_finished_dish()
	{
		// Level 1,1,0 marks the first two dishes done and leaves Level[2], which S3 sets, at 0.
		// The remaining cook values are what Selection rebuilds the finished plates from.
		Run("set cook.Level 1,1,0\nset cook.plate[0] plateA\nset cook.fry 1\nset cook.fryBox[0] boxA\nset cook.donut[0] donutA\nset cook.eye 1\nset cook.eyePos 3,4,0");
		// Tick[0] appears and dummy[1] is hidden for finished dishes. For the unfinished third
		// dish, Tick[2] stays hidden and dummy[2] stays shown.
		Run("scene Selection\nset Selection.Tick[0].alpha 0\nset Selection.Tick[2].alpha 0\nset Selection.Fry.alpha 0\nwait 0.02");
		Assert.Equal(1f, Get<float>("Selection.Tick[0].alpha"));
		Assert.Equal(0f, Get<float>("Selection.dummy[1].alpha"));
		Assert.Equal(0f, Get<float>("Selection.Tick[2].alpha"));
		Assert.Equal(1f, Get<float>("Selection.dummy[2].alpha"));
		Assert.Equal("plateA", Get<Sprite>("Selection.Plate.sprite").name);
		Assert.Equal("boxA", Get<Sprite>("Selection.Fry.sprite").name);
		Assert.Equal("donutA", Get<Sprite>("Selection.Donut.sprite").name);
		Assert.Equal(new Vector3(3, 4, 0), Get<Vector3>("Selection.Eye.localPosition"));
	}

	[Fact]
	public void Selection_enables_next_only_when_all_three_dishes_are_done()
	{
		// The scene is reloaded after each Level change so that start-up reads the new values.
		// Next opens only when all three entries are 1.
		Run("set cook.Level 1,1,0\nscene Selection\nset Selection.next.interactable false\nwait 0.02");
		Assert.False(Get<bool>("Selection.next.interactable"));
		Run("set cook.Level 1,1,1\nscene Selection\nset Selection.next.interactable false\nwait 0.02");
		Assert.True(Get<bool>("Selection.next.interactable"));
	}

	[Fact]
	public void Extras_of_B4_and_D4_reach_B5_Selection_and_Final_through_cook()
	{
		// Extra 5 is dropped in B4 at 30,40, and endGame reaches B5. There the extra is the second
		// child of bBound, after one other child, at the dropped position.
		Run("scene B4\nnew Sfx AudioSource\nset B4.Rev @Sfx\nset B4.Extra.tag ext\nmouse 30 40\ncall B4.extraDrag 5\ncall B4.endDrag\ncall B4.endGame\nwait 0.02");
		Transform burger = Get<Transform>("B5.bBound");
		Assert.Equal(2, burger.childCount);
		Assert.Equal(new Vector3(30, 40, 0), burger.GetChild(1).localPosition);
		// The donut is decorated with one item at 10,70 and stored by two nextSteps, so Selection
		// and Final can rebuild both extras from cook.
		Run("call B5.nextStep\nset cook.Level[2] 1\nscene D4\nset D4.dItem.tag ext\nset D4.dItem.sprite dot\ncall D4.setBtns 1\ncall D4.beginBtn 0\nmouse 10 70\ncall D4.dropBtn\ncall D4.nextStep\ncall D4.nextStep");
		Run("scene Selection\nwait 0.02");
		Transform donut = Get<Transform>("Selection.dBound");
		Assert.Equal("dItemsSp4", donut.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal(new Vector3(10, 70, 0), donut.GetChild(0).localPosition);
		Assert.Equal("extraSp5", Get<Transform>("Selection.bBound").GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
		Run("scene Final\nwait 0.02");
		Assert.Equal(2, Get<Transform>("Final.dBound").childCount);
		Assert.Equal(new Vector3(30, 40, 0), Get<Transform>("Final.bBound").GetChild(1).localPosition);
	}

	[Fact]
	public void P19_Final_shows_every_dish_from_cook()
	{
		// The flags lines, cool and pipeStat are 1, so their parts show. fry is left at 0, so Fry
		// stays hidden even though its alpha was set to 0 on purpose. The topping position is
		// copied from cook.tPos.
		Run("set cook.soup[0] soupA\nset cook.donut[0] donutA\nset cook.lines 1\nset cook.donutCone[0] lineA\nset cook.cool 1\nset cook.glass[0] glassA\nset cook.pipeStat 1\nset cook.pipe[0] pipeA\nset cook.top[0] topA\nset cook.tPos 0,40,0");
		Run("scene Final\nset Final.coneLine.alpha 0\nset Final.Fry.alpha 0\nwait 0.02");
		Assert.Equal("soupA", Get<Sprite>("Final.Soup.sprite").name);
		Assert.Equal("donutA", Get<Sprite>("Final.Donut.sprite").name);
		Assert.Equal(1f, Get<float>("Final.coneLine.alpha"));
		Assert.Equal("lineA", Get<Sprite>("Final.coneLine.sprite").name);
		Assert.Equal(0f, Get<float>("Final.Fry.alpha"));
		Assert.Equal("glassA", Get<Sprite>("Final.gColor.sprite").name);
		Assert.Equal("pipeA", Get<Sprite>("Final.Pipe.sprite").name);
		Assert.Equal("topA", Get<Sprite>("Final.Top.sprite").name);
		Assert.Equal(new Vector3(0, 40, 0), Get<Vector3>("Final.Top.localPosition"));
	}

	[Fact]
	public void Final_reStart_clears_the_progress()
	{
		// reStart sets every Level entry and the seven counters and flags back to 0.
		Run("set cook.Level 1,1,1\nset cook.fry 1\nset cook.cool 1\nset cook.umberStat 1\nset cook.toyNo 1\nset cook.eye 1\nset cook.bCount 2\nset cook.dCount 2\nscene Final\ncall Final.reStart");
		Assert.Equal(new[] { 0, 0, 0 }, cook.Level);
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0 }, new[] { cook.fry, cook.cool, cook.umberStat, cook.toyNo, cook.eye, cook.bCount, cook.dCount });
	}

	[Fact]
	public void P20_ExitPanel_is_smaller_in_listed_scenes_and_ExitApp_quits()
	{
		// ExitPanel keeps scale one in B2 but shrinks to 0.76 in Cake3.
		Run("scene B2\nnew Exit ExitPanel\nwait 0.02");
		Assert.Equal(Vector3.one, Get<Vector3>("Exit.localScale"));
		Run("scene Cake3\nnew Exit ExitPanel\nwait 0.02");
		Assert.Equal(0.76f, Get<Vector3>("Exit.localScale").x, 3);
		// ExitApp's output includes "quit".
		Assert.Contains("quit", Run("call Exit.ExitApp"));
		Assert.True(p.Quit);
	}

	[Fact]
	public void ExitPanel_Escape_shows_then_hides_the_panel()
	{
		// The first Escape shows the panel and makes it usable. The second Escape hides it and
		// stops it taking raycasts.
		Run("scene B2\nnew Exit ExitPanel\nset Exit.Panel.alpha 0\nkey Escape");
		Assert.Equal(1f, Get<float>("Exit.Panel.alpha"));
		Assert.True(Get<bool>("Exit.Panel.interactable"));
		Run("key Escape");
		Assert.Equal(0f, Get<float>("Exit.Panel.alpha"));
		Assert.False(Get<bool>("Exit.Panel.blocksRaycasts"));
	}

	[Fact]
	public void P21_bgMusic_outlives_loads_and_a_second_is_destroyed()
	{
		// A second bgMusic tagged BG is created after B1 loads. A frame later only one BG object
		// remains and Music still plays, so the copy that came in later is the one removed.
		Run("scene Mainmenu\nnew Music bgMusic AudioSource\nset Music.tag BG\ncall Music.Play\nscene B1\nnew Music2 bgMusic\nset Music2.tag BG\nwait 0.02");
		Assert.True(Get<bool>("Music.isPlaying"));
		Assert.Single(GameObject.FindGameObjectsWithTag("BG"));
	}

	[Fact]
	public void P22_mute_buttons_toggle_their_stat_sources_and_sprite()
	{
		// The bgMute click sets cook.bgStat false and mutes only the BG source. Its sprite turns
		// to SpSwap1 while the sound button keeps SpSwap0.
		Run("scene Mainmenu\nnew Music bgMusic AudioSource\nset Music.tag BG\nnew Sfx AudioSource\nset Sfx.tag Music\nnew BgBtn bgMute Image\nnew SfxBtn MuteSound Image\ncall BgBtn.muteSound\nwait 0.02");
		Assert.False(cook.bgStat);
		Assert.True(Get<bool>("Music.mute"));
		Assert.False(Get<bool>("Sfx.mute"));
		Assert.Equal("SpSwap1", Get<Sprite>("BgBtn.sprite").name);
		Assert.Equal("SpSwap0", Get<Sprite>("SfxBtn.sprite").name);
		// After muting sounds and loading B1, a Music-tagged source created there is already muted
		// when a new button appears, with no further click.
		Run("call SfxBtn.muteSound\nscene B1\nnew Sfx2 AudioSource\nset Sfx2.tag Music\nnew SfxBtn MuteSound Image");
		Assert.False(cook.musicStat);
		Assert.True(Get<bool>("Sfx2.mute"));
		// A second click unmutes the sounds only, and the BG music stays muted.
		Run("call SfxBtn.muteSound\nwait 0.02");
		Assert.False(Get<bool>("Sfx2.mute"));
		Assert.True(Get<bool>("Music.mute"));
		Assert.Equal("SpSwap0", Get<Sprite>("SfxBtn.sprite").name);
	}

	[Fact]
	public void P23_drag_follows_the_pointer_and_destroys_a_copy_leaving_its_bound()
	{
		// A drag component named Extra is set as B4.Extra. onDrag moves it to the pointer at
		// 12,34.
		Run("scene B4\nnew Sfx AudioSource\nset B4.Rev @Sfx\nnew E drag Image\nset B4.Extra @E\nset E.name Extra\nmouse 12 34\ncall B4.Extra.onDrag");
		Assert.Equal(new Vector3(12, 34, 0), Get<Vector3>("B4.Extra.position"));
		// endDrag leaves a clone. A trigger exit from Bound destroys that clone, so Bound has no
		// children, while the original Extra survives its own exit.
		Run("call B4.endDrag\ntrigger Extra(Clone) B4.Bound exit\ntrigger B4.Extra B4.Bound exit");
		Assert.Equal(0, Get<Transform>("B4.Bound").childCount);
		Assert.True(Get<Transform>("B4.Extra") != null);
	}
}
